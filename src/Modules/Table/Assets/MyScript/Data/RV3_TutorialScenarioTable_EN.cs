/*
 * Holds one tutorial dialogue line keyed by two ints, ScenarioID first and TalkID second, so a
 * single ScenarioID can appear on many rows. OnSetData fills every property from the query row's
 * columns of the same names. GetKey1Type and GetKey2Type report the two key types in that order.
 */
namespace MyData.Data
{
	/// <summary>
	/// 튜토리얼 시나리오
	/// [RV3_TutorialScenarioTable_EN]
	/// </summary>
	public class RV3_TutorialScenarioTable_EN : ADoubleKeyData
	{
		public RV3_TutorialScenarioTable_EN() {}

		public RV3_TutorialScenarioTable_EN(int ScenarioID, int TalkID, eTalkPosition TalkPosition, eCharName CharName, int NickName, string Talk)
		{
			this.ScenarioID = ScenarioID;
			this.TalkID = TalkID;
			this.TalkPosition = TalkPosition;
			this.CharName = CharName;
			this.NickName = NickName;
			this.Talk = Talk;
		}

		/// <summary>
		/// 시나리오ID
		/// [int]
		/// </summary>
		public int ScenarioID { get; private set; }

		/// <summary>
		/// 대사ID
		/// [int]
		/// </summary>
		public int TalkID { get; private set; }

		/// <summary>
		/// 대사 위치
		/// [eTalkPosition]
		/// eTalkPosition
		/// </summary>
		public eTalkPosition TalkPosition { get; private set; }

		/// <summary>
		/// 캐릭터명
		/// [eCharName]
		/// </summary>
		public eCharName CharName { get; private set; }

		/// <summary>
		/// 호출명
		/// [int]
		/// 스트링테이블
		/// </summary>
		public int NickName { get; private set; }

		/// <summary>
		/// 대사
		/// [string]
		/// </summary>
		public string Talk { get; private set; }

		protected override void OnSetData(SQLiteQuery _query)
		{
			ScenarioID = _query.GetInteger("ScenarioID");
			TalkID = _query.GetInteger("TalkID");
			// An integer cast to an enum never fails in C#, so a column value the enum does not
			// name is kept as is rather than rejected.
			TalkPosition = (eTalkPosition)_query.GetInteger("TalkPosition");
			CharName = (eCharName)_query.GetInteger("CharName");
			// NickName is stored as a number and is not turned into text here.
			NickName = _query.GetInteger("NickName");
			Talk = _query.GetString("Talk");
		}

		public static AData GetInstance()
		{
			return new RV3_TutorialScenarioTable_EN();
		}

		#region ADoubleKeyData Methods

		public override System.Type GetKey1Type()
		{
			return ScenarioID.GetType();
		}

		public override System.Type GetKey2Type()
		{
			// Both keys are ints, so both methods return System.Int32 even before OnSetData has
			// run.
			return TalkID.GetType();
		}

		#endregion
	}
}
