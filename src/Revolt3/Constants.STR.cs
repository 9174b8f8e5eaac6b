namespace Revolt3
{
	public static partial class Constants
	{
		/// <summary>
		/// RV3_StringTable rows: the constants are ids the callers read with GameManager.GetString, the properties
		/// read their text themselves. Every name has its own id, 20001 and up in name order.
		/// </summary>
		public static partial class STR
		{
			public const int AccAuto = 20001;
			public const int AccBoth = 20002;
			public const int AccLeft = 20003;
			public const int AccRight = 20004;
			public const int Acceleration = 20005;
			public static string Ads_SpecialOffers_Title { get { return Text(20006); } }
			public static string Ads_Video_Title { get { return Text(20007); } }
			public static string ApplyDecal_Msg { get { return Text(20008); } }
			public static string ApplyDecal_Title { get { return Text(20009); } }
			public const int AutoRace_Clear = 20010;
			public const int AutoRace_VIP = 20011;
			public static string BATTERYS_REFRESH { get { return Text(20012); } }
			public const int BATTERY_REFILL = 20013;
			public const int BattingAverage = 20014;
			public static string BonusMission_Jump { get { return Text(20015); } }
			public static string BonusMission_NearMiss { get { return Text(20016); } }
			public static string BonusMission_Nitro { get { return Text(20017); } }
			public static string BonusMission_PerfectRace { get { return Text(20018); } }
			public const int BreakBoth = 20019;
			public const int BreakLeft = 20020;
			public const int BreakRight = 20021;
			public const int ButtonA = 20022;
			public const int ButtonB = 20023;
			public const int ButtonC = 20024;
			public const int ButtonD = 20025;
			public static string BuyCount { get { return Text(20026); } }
			public const int BuyIt = 20027;
			public static string BuyIt_Msg_Car { get { return Text(20028); } }
			public static string BuyIt_Msg_Coin { get { return Text(20029); } }
			public static string BuyIt_Msg_Gem { get { return Text(20030); } }
			public static string Buyit_PackageItem { get { return Text(20031); } }
			public static string CARBON { get { return Text(20032); } }
			public const int CARSELECT = 20033;
			public const int CampaignModeDesc = 20034;
			public static string Cancel { get { return Text(20035); } }
			public static string CarChange { get { return Text(20036); } }
			public static string CarCount { get { return Text(20037); } }
			public static string CarInfo_NewCar_OpenMsg { get { return Text(20038); } }
			public static string CarInfo_Upgrade_OpenMsg { get { return Text(20039); } }
			public static string CarUpgrade { get { return Text(20040); } }
			public static string CheckServer { get { return Text(20041); } }
			public static string ClearedMsg_Msg { get { return Text(20042); } }
			public static string ClearedMsg_Title { get { return Text(20043); } }
			public const int Coin = 20044;
			public static string CompareValue { get { return Text(20045); } }
			public static string Completed { get { return Text(20046); } }
			public const int Completion_comma = 20047;
			public static string ConditionItem_Lock_Campaign_Msg { get { return Text(20048); } }
			public static string ConditionItem_Lock_Campaign_Title { get { return Text(20049); } }
			public static string ConditionItem_Lock_Limit_Msg { get { return Text(20050); } }
			public static string ConditionItem_Lock_Limit_Title { get { return Text(20051); } }
			public static string Condition_AfterMarket { get { return Text(20052); } }
			public static string Condition_BpShop { get { return Text(20053); } }
			public static string Condition_Campaign { get { return Text(20054); } }
			public static string Condition_Drawing { get { return Text(20055); } }
			public static string Condition_Limit { get { return Text(20056); } }
			public static string Condition_OnlyEvent { get { return Text(20057); } }
			public static string Confirm { get { return Text(20058); } }
			public static string Continue { get { return Text(20059); } }
			public const int ControlLvTitle = 20060;
			public const int ControllerAuto = 20061;
			public const int ControllerOff = 20062;
			public const int ControllerOn = 20063;
			public static string CustomizeApply_Msg { get { return Text(20064); } }
			public static string CustomizeApply_Title { get { return Text(20065); } }
			public static string Customize_Applied { get { return Text(20066); } }
			public const int Customize_Buy_Button = 20067;
			public static string Customize_DecalType { get { return Text(20068); } }
			public static string Customize_Owned { get { return Text(20069); } }
			public static string Customize_PartsType { get { return Text(20070); } }
			public static string DISTANCE_LONG { get { return Text(20071); } }
			public static string DISTANCE_MIDDLE { get { return Text(20072); } }
			public static string DISTANCE_SHORT { get { return Text(20073); } }
			public const int Daily_Pos_Comma_Rewards = 20074;
			public static string Desc_Already_Friend { get { return Text(20075); } }
			public static string Desc_DeleteFriend { get { return Text(20076); } }
			public const int Direction = 20077;
			public const int DisibleDailyRewardVipValue = 20078;
			public const int Distance = 20079;
			public const int Done = 20080;
			public static string DownloadUpdate { get { return Text(20081); } }
			public const int EnableDailyRewardVipValue = 20082;
			public static string Error { get { return Text(20083); } }
			public static string ErrorMsg_DoNotAgree { get { return Text(20084); } }
			public static string FBShare_CampaignRaceTime_Desc { get { return Text(20085); } }
			public static string FBShare_GPRaceTime_Desc { get { return Text(20086); } }
			public static string FBShare_LimitRaceTime_Desc { get { return Text(20087); } }
			public static string FBShare_RaceReport_Desc { get { return Text(20088); } }
			public static string FBShare_Showroom_Desc { get { return Text(20089); } }
			public static string FBShare_Success { get { return Text(20090); } }
			public const int FINISHED = 20091;
			public static string FormatCount { get { return Text(20092); } }
			public static string Friends_Total { get { return Text(20093); } }
			public static string Friends_TotalAcceptRequest { get { return Text(20094); } }
			public static string GachaType_Premium { get { return Text(20095); } }
			public static string GachaType_Standard { get { return Text(20096); } }
			public static string GachaType_Vip { get { return Text(20097); } }
			public static string GachaVipClose_Msg { get { return Text(20098); } }
			public static string GachaVipClose_Title { get { return Text(20099); } }
			public static string Gacha_GiftCard { get { return Text(20100); } }
			public static string GameResult_Lose { get { return Text(20101); } }
			public static string GameResult_Win { get { return Text(20102); } }
			public const int Gem = 20103;
			public const int GetDailyRewardDesc = 20104;
			public static string GetVipExp { get { return Text(20105); } }
			public static string GiveUp_GoToLobby { get { return Text(20106); } }
			public static string GiveUp_GoToSelect { get { return Text(20107); } }
			public static string GiveUp_Title { get { return Text(20108); } }
			public static string GrandPrix { get { return Text(20109); } }
			public static string Guide_DailyMission_Msg { get { return Text(20110); } }
			public static string Guide_DailyMission_Title { get { return Text(20111); } }
			public static string Guide_FreeGacha_Msg { get { return Text(20112); } }
			public static string Guide_FreeGacha_Title { get { return Text(20113); } }
			public static string Guide_Upgrade_Msg { get { return Text(20114); } }
			public const int Handling = 20115;
			public const int HandlingBoth = 20116;
			public const int HandlingCarSliding = 20117;
			public const int HandlingLeft = 20118;
			public const int HandlingPanelAll = 20119;
			public const int HandlingRight = 20120;
			public const int HandlingTilt = 20121;
			public const int HandlingWheelSliding = 20122;
			public const int IN = 20123;
			public static string IRON { get { return Text(20124); } }
			public static string ITEM_RACE { get { return Text(20125); } }
			public static string Info { get { return Text(20126); } }
			public static string Invalid_Character { get { return Text(20127); } }
			public static string Invalid_Email { get { return Text(20128); } }
			public static string Invalid_Password { get { return Text(20129); } }
			public const int Joining_players = 20130;
			public const int LEADER_POINT_REWARDS = 20131;
			public static string LIMIT_REFRESH { get { return Text(20132); } }
			public const int Laps = 20133;
			public static string LevelMsg { get { return Text(20134); } }
			public static string LimitMode_ChangeCarErr_Msg { get { return Text(20135); } }
			public static string LimitMode_ChangeCarErr_Title { get { return Text(20136); } }
			public static string Login_GuestErr_Msg { get { return Text(20137); } }
			public static string Login_GuestErr_Title { get { return Text(20138); } }
			public const int MULTIPLAYRACE = 20139;
			public const int MYCAR = 20140;
			public const int MYPOS = 20141;
			public static string Mail_Delete_Day { get { return Text(20142); } }
			public static string Mail_Delete_Time { get { return Text(20143); } }
			public static string Mail_SaveTime { get { return Text(20144); } }
			public const int Matching_players = 20145;
			public static string Max { get { return Text(20146); } }
			public static string MaxCount_InviteFBFriend_Desc { get { return Text(20147); } }
			public static string MaxCount_InviteFBFriend_Title { get { return Text(20148); } }
			public static string MaxLevel { get { return Text(20149); } }
			public static string Mgr_BatterysRefresh { get { return Text(20150); } }
			public static string Mgr_LimitRetryRefresh { get { return Text(20151); } }
			public static string Mgr_TicketsRefresh { get { return Text(20152); } }
			public static string Mgr_TokensRefresh { get { return Text(20153); } }
			public const int MissionNum = 20154;
			public static string Mission_BossTop3 { get { return Text(20155); } }
			public static string Mission_BossWin { get { return Text(20156); } }
			public static string Mission_Clear_Daily { get { return Text(20157); } }
			public static string Mission_Clear_Event { get { return Text(20158); } }
			public static string Mission_GetEvent { get { return Text(20159); } }
			public static string Msg_AnotherFaceBookLogin { get { return Text(20160); } }
			public static string Msg_ExitGame { get { return Text(20161); } }
			public static string Msg_FaceBookLoginCancel { get { return Text(20162); } }
			public static string Msg_FacebookLogin { get { return Text(20163); } }
			public static string Msg_FriendListFaceBookPlatformBind { get { return Text(20164); } }
			public static string Msg_Multi_EnterRace { get { return Text(20165); } }
			public static string Msg_Multi_Matching { get { return Text(20166); } }
			public static string Msg_Multi_Matching_Cancel { get { return Text(20167); } }
			public static string Msg_NotOpenGP { get { return Text(20168); } }
			public static string Msg_NotOpenLimit { get { return Text(20169); } }
			public static string Msg_NotOpenMulti { get { return Text(20170); } }
			public static string Msg_RalvanexLogin { get { return Text(20171); } }
			public static string Msg_RalvanexLogin_Sub { get { return Text(20172); } }
			public static string Msg_UploadScreenShotFaceBookPlatformBind { get { return Text(20173); } }
			public const int MyCURRENTREWARD = 20174;
			public static string ND { get { return Text(20175); } }
			public static string NO { get { return Text(20176); } }
			public static string NeedMoreMsg_Coin { get { return Text(20177); } }
			public static string NeedMoreMsg_Gem { get { return Text(20178); } }
			public static string NeedMore_Bp { get { return Text(20179); } }
			public static string NeedMore_Coin { get { return Text(20180); } }
			public static string NeedMore_Gem { get { return Text(20181); } }
			public static string NewUpdate_Market { get { return Text(20182); } }
			public static string NewUpdate_Market2 { get { return Text(20183); } }
			public const int Nitro = 20184;
			public static string NotDeleteFaceBookFriend { get { return Text(20185); } }
			public const int NumberNo = 20186;
			public const int Offroad = 20187;
			public const int Onroad = 20188;
			public static string OpenConditionLevel { get { return Text(20189); } }
			public const int OperationLvTitle = 20190;
			public const int Option_Default = 20191;
			public const int Option_Flipped = 20192;
			public static string PLASTIC { get { return Text(20193); } }
			public const int PLAYERMATCH = 20194;
			public const int PLAYERS = 20195;
			public const int PLAYERS_comma = 20196;
			public const int PLAY_REWAREDS = 20197;
			public static string POINT { get { return Text(20198); } }
			public static string PlayerID { get { return Text(20199); } }
			public static string PleaseConnectInternet { get { return Text(20200); } }
			public static string Progress_Chapter { get { return Text(20201); } }
			public static string Progress_Limit { get { return Text(20202); } }
			public static string PushNotification_FreeGachaTitle { get { return Text(20203); } }
			public static string PushNotification_FreePremiumGacha { get { return Text(20204); } }
			public static string PushNotification_FreeStandardGacha { get { return Text(20205); } }
			public static string PushNotification_FullBattery { get { return Text(20206); } }
			public static string PushNotification_FullBatteryTitle { get { return Text(20207); } }
			public const int Qualify_within_the_top = 20208;
			public const int RACEENDS = 20209;
			public const int RACE_ENDS_LEADERBOARDR_EWARDS = 20210;
			public static string RD { get { return Text(20211); } }
			public static string READY { get { return Text(20212); } }
			public const int REWARDS = 20213;
			public static string RUBBER { get { return Text(20214); } }
			public const int Race = 20215;
			public static string RaceCount { get { return Text(20216); } }
			public static string RaceStart { get { return Text(20217); } }
			public static string Race_Count { get { return Text(20218); } }
			public static string Recharge_Tomorrow { get { return Text(20219); } }
			public const int RefreshMsg = 20220;
			public static string RefreshOver_Msg { get { return Text(20221); } }
			public static string RefreshOver_Title { get { return Text(20222); } }
			public static string Remain_Count { get { return Text(20223); } }
			public static string Result_CampaignMode { get { return Text(20224); } }
			public static string Result_LimitMode { get { return Text(20225); } }
			public static string Result_WGPRace { get { return Text(20226); } }
			public const int Ring_1st = 20227;
			public const int Ring_2nd = 20228;
			public const int Ring_3rd = 20229;
			public static string SEASON_RANKING { get { return Text(20230); } }
			public static string SPEED_RACE { get { return Text(20231); } }
			public static string ST { get { return Text(20232); } }
			public static string SaleMsg_Discount { get { return Text(20233); } }
			public static string SaleMsg_More { get { return Text(20234); } }
			public static string Select_All { get { return Text(20235); } }
			public const int SellItemPrice = 20236;
			public static string Showroom_ClassUp_Msg { get { return Text(20237); } }
			public static string Showroom_ClassUp_Title { get { return Text(20238); } }
			public static string Showroom_NewCar_Msg { get { return Text(20239); } }
			public static string Showroom_NewCar_Title { get { return Text(20240); } }
			public static string Showroom_SelectedCar { get { return Text(20241); } }
			public const int Sliding = 20242;
			public static string Social_LoggedIn { get { return Text(20243); } }
			public static string Social_NotLoggedIn { get { return Text(20244); } }
			public static string Step { get { return Text(20245); } }
			public static string StepUpParts_Normal { get { return Text(20246); } }
			public static string StepUpParts_Special { get { return Text(20247); } }
			public const int StoreTimeout = 20248;
			public static string TH { get { return Text(20249); } }
			public static string TICKETS_REFRESH { get { return Text(20250); } }
			public static string TITANIUM { get { return Text(20251); } }
			public const int TODAYREWARD = 20252;
			public static string TODAY_RANKING { get { return Text(20253); } }
			public static string TOKENS_REFRESH { get { return Text(20254); } }
			public const int TOP = 20255;
			public static string TOP_100_RANKING { get { return Text(20256); } }
			public const int TRACKINFO = 20257;
			public const int TRACK_comma = 20258;
			public const int TiltA = 20259;
			public const int TiltB = 20260;
			public static string TimeD { get { return Text(20261); } }
			public static string TimeH { get { return Text(20262); } }
			public static string TimeM { get { return Text(20263); } }
			public static string TimeS { get { return Text(20264); } }
			public const int TireLvTitle = 20265;
			public static string Title_DeleteFriend { get { return Text(20266); } }
			public static string Title_FaceBookPlatformBind { get { return Text(20267); } }
			public static string Title_Multi_EnterRace { get { return Text(20268); } }
			public static string Title_Multi_Matching_Cancel { get { return Text(20269); } }
			public static string Title_RalvanexLogin { get { return Text(20270); } }
			public static string Title_UploadScreenShotFaceBookLogin { get { return Text(20271); } }
			public const int TopSpeed = 20272;
			public const int Total = 20273;
			public static string TotalCount { get { return Text(20274); } }
			public static string TotalRange { get { return Text(20275); } }
			public static string TotalRank { get { return Text(20276); } }
			public const int UNAVAILBLE = 20277;
			public const int UnableToPurchase = 20278;
			public const int UnableToPurchase_Msg_Gem = 20279;
			public static string Upgrade_Piece_Complete { get { return Text(20280); } }
			public static string Upgrade_Piece_Lack { get { return Text(20281); } }
			public static string VIPMsg_Fail { get { return Text(20282); } }
			public static string VIPMsg_MaxLv { get { return Text(20283); } }
			public static string VIPMsg_Ok { get { return Text(20284); } }
			public static string VP_ReceiveEventItem_Success_Msg { get { return Text(20285); } }
			public static string VP_ReceiveEventItem_Success_Title { get { return Text(20286); } }
			public static string VipLv { get { return Text(20287); } }
			public const int WAITING = 20288;
			public static string WGPRank_B { get { return Text(20289); } }
			public static string WGPRank_C { get { return Text(20290); } }
			public static string WGPRank_D { get { return Text(20291); } }
			public const int Wheel = 20292;
			public static string YES { get { return Text(20293); } }
			public const int YOUR_BEST_TIME = 20294;

			/// <summary> Paragraph _index (0 to 19) of the terms of service. </summary>
			public static string GetAgreeDesc(int _index) { return Text(21000 + _index); }

			/// <summary> Paragraph _index (0 to 19) of the personal data collection terms. </summary>
			public static string GetCollectDesc(int _index) { return Text(21100 + _index); }

			private static string Text(int _id) { return GameManager.GetString(_id); }
		}
	}
}
