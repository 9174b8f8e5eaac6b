/*
 * Pairs a LevelID key with a ScenarioID in a single-key row. The row is filled from a SQLiteQuery
 * by column name in OnSetData, or directly through the two-argument constructor.
 */
using MyData.Data;

namespace MyData.Data
{
    public class RV3_ScenarioLevelTable : ASingleKeyData
    {
        #region <<< BaseClass -> Create & Initialize >>>

        public RV3_ScenarioLevelTable()
        {
            
        }

        public RV3_ScenarioLevelTable(int LevelID, int ScenarioID)
		{
			this.LevelID = LevelID;
			this.ScenarioID = ScenarioID;
		}

		#endregion

		#region <<< Properties >>>

		public int LevelID { get; private set; }
        public int ScenarioID { get; private set; }

		#endregion

		#region <<< BaseClass -> Set & Get >>>

		protected override void OnSetData(SQLiteQuery _query)
		{
			LevelID = _query.GetInteger("LevelID");
			ScenarioID = _query.GetInteger("ScenarioID");
		}

		public static AData GetInstance()
        {
            return new RV3_ScenarioLevelTable();
        }

        /// <summary>
        /// LevelID is an int, so this always returns System.Int32.
        /// </summary>
        public override System.Type GetKey1Type()
        {
            return LevelID.GetType();
        }
        #endregion
    }
}
