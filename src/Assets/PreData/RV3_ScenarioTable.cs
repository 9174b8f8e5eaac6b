/*
 * Represents one Talk string of a scenario under a two-part key, ScenarioID first and TalkID
 * second. Rows come either from the six-argument constructor or from OnSetData, which reads each
 * column by name from a SQLiteQuery. Private setters keep a row unchanged after that.
 */
using MyData.Data;

namespace MyData.Data
{
    public class RV3_ScenarioTable : ADoubleKeyData
    {
        #region <<< BaseClass -> Create & Initialize >>>

        public RV3_ScenarioTable()
        {
            
        }

        public RV3_ScenarioTable(int ScenarioID, int TalkID, eTalkPosition TalkPosition, eCharName CharName, int NickName, string Talk)
		{
			this.ScenarioID = ScenarioID;
			this.TalkID = TalkID;
			this.TalkPosition = TalkPosition;
			this.CharName = CharName;
			this.NickName = NickName;
			this.Talk = Talk;
		}

		#endregion
            
		#region <<< Properties >>>

		public int ScenarioID { get; private set; }
        public int TalkID { get; private set; }
        public eTalkPosition TalkPosition { get; private set; }
        public eCharName CharName { get; private set; }
        /// <summary>
        /// NickName is read as an integer column, not as text, unlike the Talk string beside it.
        /// </summary>
        public int NickName { get; private set; }
        public string Talk { get; private set; }

		#endregion

		#region <<< BaseClass -> Set & Get >>>

		protected override void OnSetData(SQLiteQuery _query)
		{
			ScenarioID = _query.GetInteger("ScenarioID");
			TalkID = _query.GetInteger("TalkID");
			// TalkPosition and CharName are plain integer casts, so undefined numbers enter the
			// enums unchanged.
			TalkPosition = (eTalkPosition)_query.GetInteger("TalkPosition");
			CharName = (eCharName)_query.GetInteger("CharName");
			NickName = _query.GetInteger("NickName");
			Talk = _query.GetString("Talk");
		}

		public static AData GetInstance()
        {
            return new RV3_ScenarioTable();
        }

        public override System.Type GetKey1Type()
        {
            return ScenarioID.GetType();
        }
        /// <summary>
        /// TalkID is an int, so the second key type is System.Int32, the same as the first.
        /// </summary>
        public override System.Type GetKey2Type()
        {
            return TalkID.GetType();
        }
        #endregion
    }
}
