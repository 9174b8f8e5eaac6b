/*
 * Holds one row of a scenario-chapter table keyed by three values: ChapterID, StageID and
 * ScenarioPosition. ScenarioID is the only column outside the key. OnSetData fills the row from a
 * SQLiteQuery by column name, and the constructor takes the same four values in property order.
 */
using MyData.Data;

namespace MyData.Data
{
    public class RV3_ScenarioChapterTable : ATripleKeyData
    {
        #region <<< BaseClass -> Create & Initialize >>>

        public RV3_ScenarioChapterTable()
        {
            
        }

        public RV3_ScenarioChapterTable(int ChapterID, int StageID, eScenarioPosition ScenarioPosition, int ScenarioID)
		{
			this.ChapterID = ChapterID;
			this.StageID = StageID;
			this.ScenarioPosition = ScenarioPosition;
			this.ScenarioID = ScenarioID;
		}

		#endregion

		#region <<< Properties >>>

		public int ChapterID { get; private set; }
        public int StageID { get; private set; }
        public eScenarioPosition ScenarioPosition { get; private set; }
        public int ScenarioID { get; private set; }

		#endregion

		#region <<< BaseClass -> Set & Get >>>

		protected override void OnSetData(SQLiteQuery _query)
		{
			ChapterID = _query.GetInteger("ChapterID");
			StageID = _query.GetInteger("StageID");
			// Any integer passes this cast, including one with no defined eScenarioPosition
			// member.
			ScenarioPosition = (eScenarioPosition)_query.GetInteger("ScenarioPosition");
			ScenarioID = _query.GetInteger("ScenarioID");
		}

		public static AData GetInstance()
        {
            return new RV3_ScenarioChapterTable();
        }

        public override System.Type GetKey1Type()
        {
            return ChapterID.GetType();
        }
        public override System.Type GetKey2Type()
        {
            return StageID.GetType();
        }
        /// <summary>
        /// Returns the enum type eScenarioPosition rather than int, since GetType on an enum value
        /// yields its declared type; code that compares key types must expect this.
        /// </summary>
        public override System.Type GetKey3Type()
        {
            return ScenarioPosition.GetType();
        }
        #endregion
    }
}
