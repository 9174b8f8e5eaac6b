using System.Collections.Generic;
using MyData.Data;

namespace Revolt3
{
	public static partial class Constants
	{
		/// <summary> RV3_GlobalWeightTable_INT values by ID; Init (re)reads the table, a first read does it too. </summary>
		public static partial class GlobalWeight_INT
		{
			private static Dictionary<int, int> values_;

			public static void Init()
			{
				values_ = new Dictionary<int, int>();
				RV3_GlobalWeightTable_INT[] rows = DataManager.GetRV3_GlobalWeightTable_INTs();
				for (int i = 0; rows != null && i < rows.Length; ++i) values_[rows[i].ID] = rows[i].Value;
			}

			private static int Get(int _id)
			{
				if (values_ == null) Init();
				int value;
				values_.TryGetValue(_id, out value);
				return value;
			}

			public static int AccountCreateBonus { get { return Get(1); } }
			public static int CampaignChapterCount { get { return Get(2); } }
			public static int FreeCoinAD_Max { get { return Get(3); } }
			public static int FreeCoinReward { get { return Get(4); } }
			public static int FreeGemAD_Max { get { return Get(5); } }
			public static int FreeGemReward { get { return Get(6); } }
			public static int LimitRecharge { get { return Get(7); } }
			public static int MailSaveMax { get { return Get(8); } }
			public static int PartsMaxLevel { get { return Get(9); } }
			public static int SecondLotteryCost { get { return Get(10); } }
			public static int StageCount { get { return Get(11); } }
			public static int ThirdLotteryCost { get { return Get(12); } }
			public static int VipMaxLevel { get { return Get(13); } }
		}

		/// <summary>
		/// RV3_GlobalWeightTable_REAL: the constants are row IDs the callers look up themselves,
		/// the properties are values read through Init.
		/// </summary>
		public static partial class GlobalWeight_REAL
		{
			private static Dictionary<int, float> values_;

			public static void Init()
			{
				values_ = new Dictionary<int, float>();
				RV3_GlobalWeightTable_REAL[] rows = DataManager.GetRV3_GlobalWeightTable_REALs();
				for (int i = 0; rows != null && i < rows.Length; ++i) values_[rows[i].ID] = rows[i].Value;
			}

			private static float Get(int _id)
			{
				if (values_ == null) Init();
				float value;
				values_.TryGetValue(_id, out value);
				return value;
			}

			public const int AIItemUseDelay = 1;
			public static float AccelerationMax_ { get { return Get(2); } }
			public static float AccelerationMin_ { get { return Get(3); } }
			public const int AutoFlipTime = 4;
			public static float BuggyMass { get { return Get(5); } }
			public const int CenterOfMassY = 6;
			public static float FilpSpeedLimit_ { get { return Get(7); } }
			public static float FlipRetryCheckTime_ { get { return Get(8); } }
			public static float HandlingMax_ { get { return Get(9); } }
			public static float HandlingMin_ { get { return Get(10); } }
			public static float MonsterMass { get { return Get(11); } }
			public static float NearMissTimeFlag { get { return Get(12); } }
			public static float NitroChargeDirftSpeed_ { get { return Get(13); } }
			public static float NitroChargeDirftTime_ { get { return Get(14); } }
			public static float NitroChargeJumpSpeed_ { get { return Get(15); } }
			public static float NitroChargeJumpTime_ { get { return Get(16); } }
			public static float NitroChargeNearMissCoolTime_ { get { return Get(17); } }
			public static float NitroChargeNearMissSpeed_ { get { return Get(18); } }
			public static float NitroChargePerfectRaceCapacityRatio_ { get { return Get(19); } }
			public static float NitroMax_ { get { return Get(20); } }
			public static float NitroMin_ { get { return Get(21); } }
			public static float OnroadMass { get { return Get(22); } }
			public const int RaceAssistanceAngleRate = 23;
			public const int RaceAssistanceDelayTime = 24;
			public const int RaceSignViewTime = 25;
			public const int RaceUIMaxAngle = 26;
			public const int RaceUIMaxAngleSpeed = 27;
			public const int RaceUIMinAngleSpeed = 28;
			public static float RaceUI_Buggy_X { get { return Get(29); } }
			public static float RaceUI_Buggy_Y { get { return Get(30); } }
			public static float RaceUI_Monster_X { get { return Get(31); } }
			public static float RaceUI_Monster_Y { get { return Get(32); } }
			public static float RaceUI_OnRoad_X { get { return Get(33); } }
			public static float RaceUI_OnRoad_Y { get { return Get(34); } }
			public static float ReturnToCenterSpeed { get { return Get(35); } }
			public const int SlidingControlMaxPixel = 36;
			public const int TiltMaxAngle = 37;
			public const int TiltMinAngle = 38;
			public static float TopSpeedMax_ { get { return Get(39); } }
			public static float TopSpeedMin_ { get { return Get(40); } }
			public static float TurnSkidSpeed_ { get { return Get(41); } }
			public const int WheelControlMaxAngleReal = 42;
			public const int WheelControlMaxAngleView = 43;
			public const int WheelMaxAngle = 44;
		}

		/// <summary> The game reads no TEXT weight; Init is kept for the start-up sequence that calls it. </summary>
		public static class GlobalWeight_TEXT
		{
			public static void Init()
			{
			}
		}
	}
}
