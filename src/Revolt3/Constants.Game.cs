using System.Collections.Generic;
using MyData.Data;
using Revolt3.Car;

namespace Revolt3
{
	/// <summary>
	/// The members of Constants that read the game data (string table, global weights, drawing and limit tables)
	/// or the user's cars. They build together with GameManager, DataManager and User.Data.
	/// </summary>
	public static partial class Constants
	{
		#region STR
		public static partial class STR
		{
			public static string Ads_SpecialOffers_Title { get { return GameManager.GetString(20006); } }
			public static string Ads_Video_Title { get { return GameManager.GetString(20007); } }
			public static string ApplyDecal_Msg { get { return GameManager.GetString(20008); } }
			public static string ApplyDecal_Title { get { return GameManager.GetString(20009); } }
			public static string BATTERYS_REFRESH { get { return GameManager.GetString(20012); } }
			public static string BonusMission_Jump { get { return GameManager.GetString(20015); } }
			public static string BonusMission_NearMiss { get { return GameManager.GetString(20016); } }
			public static string BonusMission_Nitro { get { return GameManager.GetString(20017); } }
			public static string BonusMission_PerfectRace { get { return GameManager.GetString(20018); } }
			public static string BuyCount { get { return GameManager.GetString(20026); } }
			public static string BuyIt_Msg_Car { get { return GameManager.GetString(20028); } }
			public static string BuyIt_Msg_Coin { get { return GameManager.GetString(20029); } }
			public static string BuyIt_Msg_Gem { get { return GameManager.GetString(20030); } }
			public static string Buyit_PackageItem { get { return GameManager.GetString(20031); } }
			public static string CARBON { get { return GameManager.GetString(20032); } }
			public static string Cancel { get { return GameManager.GetString(20035); } }
			public static string CarChange { get { return GameManager.GetString(20036); } }
			public static string CarCount { get { return GameManager.GetString(20037); } }
			public static string CarInfo_NewCar_OpenMsg { get { return GameManager.GetString(20038); } }
			public static string CarInfo_Upgrade_OpenMsg { get { return GameManager.GetString(20039); } }
			public static string CarUpgrade { get { return GameManager.GetString(20040); } }
			public static string CheckServer { get { return GameManager.GetString(20041); } }
			public static string ClearedMsg_Msg { get { return GameManager.GetString(20042); } }
			public static string ClearedMsg_Title { get { return GameManager.GetString(20043); } }
			public static string CompareValue { get { return GameManager.GetString(20045); } }
			public static string Completed { get { return GameManager.GetString(20046); } }
			public static string ConditionItem_Lock_Campaign_Msg { get { return GameManager.GetString(20048); } }
			public static string ConditionItem_Lock_Campaign_Title { get { return GameManager.GetString(20049); } }
			public static string ConditionItem_Lock_Limit_Msg { get { return GameManager.GetString(20050); } }
			public static string ConditionItem_Lock_Limit_Title { get { return GameManager.GetString(20051); } }
			public static string Condition_AfterMarket { get { return GameManager.GetString(20052); } }
			public static string Condition_BpShop { get { return GameManager.GetString(20053); } }
			public static string Condition_Campaign { get { return GameManager.GetString(20054); } }
			public static string Condition_Drawing { get { return GameManager.GetString(20055); } }
			public static string Condition_Limit { get { return GameManager.GetString(20056); } }
			public static string Condition_OnlyEvent { get { return GameManager.GetString(20057); } }
			public static string Confirm { get { return GameManager.GetString(20058); } }
			public static string Continue { get { return GameManager.GetString(20059); } }
			public static string CustomizeApply_Msg { get { return GameManager.GetString(20064); } }
			public static string CustomizeApply_Title { get { return GameManager.GetString(20065); } }
			public static string Customize_Applied { get { return GameManager.GetString(20066); } }
			public static string Customize_DecalType { get { return GameManager.GetString(20068); } }
			public static string Customize_Owned { get { return GameManager.GetString(20069); } }
			public static string Customize_PartsType { get { return GameManager.GetString(20070); } }
			public static string DISTANCE_LONG { get { return GameManager.GetString(20071); } }
			public static string DISTANCE_MIDDLE { get { return GameManager.GetString(20072); } }
			public static string DISTANCE_SHORT { get { return GameManager.GetString(20073); } }
			public static string Desc_Already_Friend { get { return GameManager.GetString(20075); } }
			public static string Desc_DeleteFriend { get { return GameManager.GetString(20076); } }
			public static string DownloadUpdate { get { return GameManager.GetString(20081); } }
			public static string Error { get { return GameManager.GetString(20083); } }
			public static string ErrorMsg_DoNotAgree { get { return GameManager.GetString(20084); } }
			public static string FBShare_CampaignRaceTime_Desc { get { return GameManager.GetString(20085); } }
			public static string FBShare_GPRaceTime_Desc { get { return GameManager.GetString(20086); } }
			public static string FBShare_LimitRaceTime_Desc { get { return GameManager.GetString(20087); } }
			public static string FBShare_RaceReport_Desc { get { return GameManager.GetString(20088); } }
			public static string FBShare_Showroom_Desc { get { return GameManager.GetString(20089); } }
			public static string FBShare_Success { get { return GameManager.GetString(20090); } }
			public static string FormatCount { get { return GameManager.GetString(20092); } }
			public static string Friends_Total { get { return GameManager.GetString(20093); } }
			public static string Friends_TotalAcceptRequest { get { return GameManager.GetString(20094); } }
			public static string GachaType_Premium { get { return GameManager.GetString(20095); } }
			public static string GachaType_Standard { get { return GameManager.GetString(20096); } }
			public static string GachaType_Vip { get { return GameManager.GetString(20097); } }
			public static string GachaVipClose_Msg { get { return GameManager.GetString(20098); } }
			public static string GachaVipClose_Title { get { return GameManager.GetString(20099); } }
			public static string Gacha_GiftCard { get { return GameManager.GetString(20100); } }
			public static string GameResult_Lose { get { return GameManager.GetString(20101); } }
			public static string GameResult_Win { get { return GameManager.GetString(20102); } }
			public static string GetVipExp { get { return GameManager.GetString(20105); } }
			public static string GiveUp_GoToLobby { get { return GameManager.GetString(20106); } }
			public static string GiveUp_GoToSelect { get { return GameManager.GetString(20107); } }
			public static string GiveUp_Title { get { return GameManager.GetString(20108); } }
			public static string GrandPrix { get { return GameManager.GetString(20109); } }
			public static string Guide_DailyMission_Msg { get { return GameManager.GetString(20110); } }
			public static string Guide_DailyMission_Title { get { return GameManager.GetString(20111); } }
			public static string Guide_FreeGacha_Msg { get { return GameManager.GetString(20112); } }
			public static string Guide_FreeGacha_Title { get { return GameManager.GetString(20113); } }
			public static string Guide_Upgrade_Msg { get { return GameManager.GetString(20114); } }
			public static string IRON { get { return GameManager.GetString(20124); } }
			public static string ITEM_RACE { get { return GameManager.GetString(20125); } }
			public static string Info { get { return GameManager.GetString(20126); } }
			public static string Invalid_Character { get { return GameManager.GetString(20127); } }
			public static string Invalid_Email { get { return GameManager.GetString(20128); } }
			public static string Invalid_Password { get { return GameManager.GetString(20129); } }
			public static string LIMIT_REFRESH { get { return GameManager.GetString(20132); } }
			public static string LevelMsg { get { return GameManager.GetString(20134); } }
			public static string LimitMode_ChangeCarErr_Msg { get { return GameManager.GetString(20135); } }
			public static string LimitMode_ChangeCarErr_Title { get { return GameManager.GetString(20136); } }
			public static string Login_GuestErr_Msg { get { return GameManager.GetString(20137); } }
			public static string Login_GuestErr_Title { get { return GameManager.GetString(20138); } }
			public static string Mail_Delete_Day { get { return GameManager.GetString(20142); } }
			public static string Mail_Delete_Time { get { return GameManager.GetString(20143); } }
			public static string Mail_SaveTime { get { return GameManager.GetString(20144); } }
			public static string Max { get { return GameManager.GetString(20146); } }
			public static string MaxCount_InviteFBFriend_Desc { get { return GameManager.GetString(20147); } }
			public static string MaxCount_InviteFBFriend_Title { get { return GameManager.GetString(20148); } }
			public static string MaxLevel { get { return GameManager.GetString(20149); } }
			public static string Mgr_BatterysRefresh { get { return GameManager.GetString(20150); } }
			public static string Mgr_LimitRetryRefresh { get { return GameManager.GetString(20151); } }
			public static string Mgr_TicketsRefresh { get { return GameManager.GetString(20152); } }
			public static string Mgr_TokensRefresh { get { return GameManager.GetString(20153); } }
			public static string Mission_BossTop3 { get { return GameManager.GetString(20155); } }
			public static string Mission_BossWin { get { return GameManager.GetString(20156); } }
			public static string Mission_Clear_Daily { get { return GameManager.GetString(20157); } }
			public static string Mission_Clear_Event { get { return GameManager.GetString(20158); } }
			public static string Mission_GetEvent { get { return GameManager.GetString(20159); } }
			public static string Msg_AnotherFaceBookLogin { get { return GameManager.GetString(20160); } }
			public static string Msg_ExitGame { get { return GameManager.GetString(20161); } }
			public static string Msg_FaceBookLoginCancel { get { return GameManager.GetString(20162); } }
			public static string Msg_FacebookLogin { get { return GameManager.GetString(20163); } }
			public static string Msg_FriendListFaceBookPlatformBind { get { return GameManager.GetString(20164); } }
			public static string Msg_Multi_EnterRace { get { return GameManager.GetString(20165); } }
			public static string Msg_Multi_Matching { get { return GameManager.GetString(20166); } }
			public static string Msg_Multi_Matching_Cancel { get { return GameManager.GetString(20167); } }
			public static string Msg_NotOpenGP { get { return GameManager.GetString(20168); } }
			public static string Msg_NotOpenLimit { get { return GameManager.GetString(20169); } }
			public static string Msg_NotOpenMulti { get { return GameManager.GetString(20170); } }
			public static string Msg_RalvanexLogin { get { return GameManager.GetString(20171); } }
			public static string Msg_RalvanexLogin_Sub { get { return GameManager.GetString(20172); } }
			public static string Msg_UploadScreenShotFaceBookPlatformBind { get { return GameManager.GetString(20173); } }
			public static string ND { get { return GameManager.GetString(20175); } }
			public static string NO { get { return GameManager.GetString(20176); } }
			public static string NeedMoreMsg_Coin { get { return GameManager.GetString(20177); } }
			public static string NeedMoreMsg_Gem { get { return GameManager.GetString(20178); } }
			public static string NeedMore_Bp { get { return GameManager.GetString(20179); } }
			public static string NeedMore_Coin { get { return GameManager.GetString(20180); } }
			public static string NeedMore_Gem { get { return GameManager.GetString(20181); } }
			public static string NewUpdate_Market { get { return GameManager.GetString(20182); } }
			public static string NewUpdate_Market2 { get { return GameManager.GetString(20183); } }
			public static string NotDeleteFaceBookFriend { get { return GameManager.GetString(20185); } }
			public static string OpenConditionLevel { get { return GameManager.GetString(20189); } }
			public static string PLASTIC { get { return GameManager.GetString(20193); } }
			public static string POINT { get { return GameManager.GetString(20198); } }
			public static string PlayerID { get { return GameManager.GetString(20199); } }
			public static string PleaseConnectInternet { get { return GameManager.GetString(20200); } }
			public static string Progress_Chapter { get { return GameManager.GetString(20201); } }
			public static string Progress_Limit { get { return GameManager.GetString(20202); } }
			public static string PushNotification_FreeGachaTitle { get { return GameManager.GetString(20203); } }
			public static string PushNotification_FreePremiumGacha { get { return GameManager.GetString(20204); } }
			public static string PushNotification_FreeStandardGacha { get { return GameManager.GetString(20205); } }
			public static string PushNotification_FullBattery { get { return GameManager.GetString(20206); } }
			public static string PushNotification_FullBatteryTitle { get { return GameManager.GetString(20207); } }
			public static string RD { get { return GameManager.GetString(20211); } }
			public static string READY { get { return GameManager.GetString(20212); } }
			public static string RUBBER { get { return GameManager.GetString(20214); } }
			public static string RaceCount { get { return GameManager.GetString(20216); } }
			public static string RaceStart { get { return GameManager.GetString(20217); } }
			public static string Race_Count { get { return GameManager.GetString(20218); } }
			public static string Recharge_Tomorrow { get { return GameManager.GetString(20219); } }
			public static string RefreshOver_Msg { get { return GameManager.GetString(20221); } }
			public static string RefreshOver_Title { get { return GameManager.GetString(20222); } }
			public static string Remain_Count { get { return GameManager.GetString(20223); } }
			public static string Result_CampaignMode { get { return GameManager.GetString(20224); } }
			public static string Result_LimitMode { get { return GameManager.GetString(20225); } }
			public static string Result_WGPRace { get { return GameManager.GetString(20226); } }
			public static string SEASON_RANKING { get { return GameManager.GetString(20230); } }
			public static string SPEED_RACE { get { return GameManager.GetString(20231); } }
			public static string ST { get { return GameManager.GetString(20232); } }
			public static string SaleMsg_Discount { get { return GameManager.GetString(20233); } }
			public static string SaleMsg_More { get { return GameManager.GetString(20234); } }
			public static string Select_All { get { return GameManager.GetString(20235); } }
			public static string Showroom_ClassUp_Msg { get { return GameManager.GetString(20237); } }
			public static string Showroom_ClassUp_Title { get { return GameManager.GetString(20238); } }
			public static string Showroom_NewCar_Msg { get { return GameManager.GetString(20239); } }
			public static string Showroom_NewCar_Title { get { return GameManager.GetString(20240); } }
			public static string Showroom_SelectedCar { get { return GameManager.GetString(20241); } }
			public static string Social_LoggedIn { get { return GameManager.GetString(20243); } }
			public static string Social_NotLoggedIn { get { return GameManager.GetString(20244); } }
			public static string Step { get { return GameManager.GetString(20245); } }
			public static string StepUpParts_Normal { get { return GameManager.GetString(20246); } }
			public static string StepUpParts_Special { get { return GameManager.GetString(20247); } }
			public static string TH { get { return GameManager.GetString(20249); } }
			public static string TICKETS_REFRESH { get { return GameManager.GetString(20250); } }
			public static string TITANIUM { get { return GameManager.GetString(20251); } }
			public static string TODAY_RANKING { get { return GameManager.GetString(20253); } }
			public static string TOKENS_REFRESH { get { return GameManager.GetString(20254); } }
			public static string TOP_100_RANKING { get { return GameManager.GetString(20256); } }
			public static string TimeD { get { return GameManager.GetString(20261); } }
			public static string TimeH { get { return GameManager.GetString(20262); } }
			public static string TimeM { get { return GameManager.GetString(20263); } }
			public static string TimeS { get { return GameManager.GetString(20264); } }
			public static string Title_DeleteFriend { get { return GameManager.GetString(20266); } }
			public static string Title_FaceBookPlatformBind { get { return GameManager.GetString(20267); } }
			public static string Title_Multi_EnterRace { get { return GameManager.GetString(20268); } }
			public static string Title_Multi_Matching_Cancel { get { return GameManager.GetString(20269); } }
			public static string Title_RalvanexLogin { get { return GameManager.GetString(20270); } }
			public static string Title_UploadScreenShotFaceBookLogin { get { return GameManager.GetString(20271); } }
			public static string TotalCount { get { return GameManager.GetString(20274); } }
			public static string TotalRange { get { return GameManager.GetString(20275); } }
			public static string TotalRank { get { return GameManager.GetString(20276); } }
			public static string Upgrade_Piece_Complete { get { return GameManager.GetString(20280); } }
			public static string Upgrade_Piece_Lack { get { return GameManager.GetString(20281); } }
			public static string VIPMsg_Fail { get { return GameManager.GetString(20282); } }
			public static string VIPMsg_MaxLv { get { return GameManager.GetString(20283); } }
			public static string VIPMsg_Ok { get { return GameManager.GetString(20284); } }
			public static string VP_ReceiveEventItem_Success_Msg { get { return GameManager.GetString(20285); } }
			public static string VP_ReceiveEventItem_Success_Title { get { return GameManager.GetString(20286); } }
			public static string VipLv { get { return GameManager.GetString(20287); } }
			public static string WGPRank_B { get { return GameManager.GetString(20289); } }
			public static string WGPRank_C { get { return GameManager.GetString(20290); } }
			public static string WGPRank_D { get { return GameManager.GetString(20291); } }
			public static string YES { get { return GameManager.GetString(20293); } }

			/// <summary> Paragraph _index (0 to 19) of the terms of service. </summary>
			public static string GetAgreeDesc(int _index) { return GameManager.GetString(21000 + _index); }

			/// <summary> Paragraph _index (0 to 19) of the personal data collection terms. </summary>
			public static string GetCollectDesc(int _index) { return GameManager.GetString(21100 + _index); }
		}
		#endregion

		#region Global weights
		/// <summary> RV3_GlobalWeightTable_INT values by ID; Init (re)reads the table, a first read does it too. </summary>
		public static class GlobalWeight_INT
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
		public static class GlobalWeight_REAL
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
		#endregion

		#region Game data helpers
		/// <summary> The drawing (gacha) row of _type for the player's level. </summary>
		public static RV3_DrawingTable GetMyGachaTable(eDrawingType _type)
		{
			RV3_DrawingTable[] rows = DataManager.GetRV3_DrawingTables();
			int level = GameManager.Instance.UserData.Level;
			RV3_DrawingTable fallback = null;
			for (int i = 0; rows != null && i < rows.Length; ++i)
			{
				RV3_DrawingTable row = rows[i];
				if (row.DrawingType != _type) continue;
				if (row.StartLevel <= level && level <= row.EndLevel) return row;
				// past every range: the highest range below the level
				if (fallback == null || (row.EndLevel < level && row.EndLevel > fallback.EndLevel)) fallback = row;
			}
			return fallback;
		}

		/// <summary> Whether _car may race in the limit-mode group (it is one of the group's entry cars). </summary>
		public static bool GetLimitModeOpenState(RV3_LimitGroupTable _group, CarTableData _car)
		{
			if (_group == null || _car == null) return false;
			int joint = _car.CarJointID;
			return joint != 0 && (joint == _group.EnterCar1 || joint == _group.EnterCar2 || joint == _group.EnterCar3
				|| joint == _group.EnterCar4 || joint == _group.EnterCar5 || joint == _group.EnterCar6);
		}

		/// <summary> Whether the player can play limit stage _stageID of the group: owns an entry car and the stage is unlocked. </summary>
		public static bool GetLimitModeOpenState(RV3_LimitGroupTable _group, int _stageID)
		{
			if (_group == null) return false;
			User.Data user = GameManager.Instance.UserData;
			return user.CheckHaveCar(_group.EnterCar1, _group.EnterCar2, _group.EnterCar3, _group.EnterCar4, _group.EnterCar5, _group.EnterCar6)
				&& user.GetCampaignClearState(_stageID) >= 0;
		}

		/// <summary> Class icon (D, C, B, A, S) of the car's current grade: its body's start grade raised by its class-ups. </summary>
		public static string GetCarClassIcon(CarTableData _car)
		{
			string[] classStr = { "d", "c", "b", "a", "s" };
			int grade = GameManager.Instance.UserData.GetUpgradeLevel(_car, true);
			return "icon_" + classStr[UnityEngine.Mathf.Clamp(grade - 1, 0, classStr.Length - 1)] + "-class";
		}
		#endregion
	}
}
