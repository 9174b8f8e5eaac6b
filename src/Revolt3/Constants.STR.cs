namespace Revolt3
{
	public static partial class Constants
	{
		/// <summary>
		/// Ids of RV3_StringTable rows (GameManager.GetString). The rows read as text are properties in Constants.Game.cs;
		/// every name has its own id, 20001 and up in name order.
		/// </summary>
		public static partial class STR
		{
			public const int AccAuto = 20001;
			public const int AccBoth = 20002;
			public const int AccLeft = 20003;
			public const int AccRight = 20004;
			public const int Acceleration = 20005;
			public const int AutoRace_Clear = 20010;
			public const int AutoRace_VIP = 20011;
			public const int BATTERY_REFILL = 20013;
			public const int BattingAverage = 20014;
			public const int BreakBoth = 20019;
			public const int BreakLeft = 20020;
			public const int BreakRight = 20021;
			public const int ButtonA = 20022;
			public const int ButtonB = 20023;
			public const int ButtonC = 20024;
			public const int ButtonD = 20025;
			public const int BuyIt = 20027;
			public const int CARSELECT = 20033;
			public const int CampaignModeDesc = 20034;
			public const int Coin = 20044;
			public const int Completion_comma = 20047;
			public const int ControlLvTitle = 20060;
			public const int ControllerAuto = 20061;
			public const int ControllerOff = 20062;
			public const int ControllerOn = 20063;
			public const int Customize_Buy_Button = 20067;
			public const int Daily_Pos_Comma_Rewards = 20074;
			public const int Direction = 20077;
			public const int DisibleDailyRewardVipValue = 20078;
			public const int Distance = 20079;
			public const int Done = 20080;
			public const int EnableDailyRewardVipValue = 20082;
			public const int FINISHED = 20091;
			public const int Gem = 20103;
			public const int GetDailyRewardDesc = 20104;
			public const int Handling = 20115;
			public const int HandlingBoth = 20116;
			public const int HandlingCarSliding = 20117;
			public const int HandlingLeft = 20118;
			public const int HandlingPanelAll = 20119;
			public const int HandlingRight = 20120;
			public const int HandlingTilt = 20121;
			public const int HandlingWheelSliding = 20122;
			public const int IN = 20123;
			public const int Joining_players = 20130;
			public const int LEADER_POINT_REWARDS = 20131;
			public const int Laps = 20133;
			public const int MULTIPLAYRACE = 20139;
			public const int MYCAR = 20140;
			public const int MYPOS = 20141;
			public const int Matching_players = 20145;
			public const int MissionNum = 20154;
			public const int MyCURRENTREWARD = 20174;
			public const int Nitro = 20184;
			public const int NumberNo = 20186;
			public const int Offroad = 20187;
			public const int Onroad = 20188;
			public const int OperationLvTitle = 20190;
			public const int Option_Default = 20191;
			public const int Option_Flipped = 20192;
			public const int PLAYERMATCH = 20194;
			public const int PLAYERS = 20195;
			public const int PLAYERS_comma = 20196;
			public const int PLAY_REWAREDS = 20197;
			public const int Qualify_within_the_top = 20208;
			public const int RACEENDS = 20209;
			public const int RACE_ENDS_LEADERBOARDR_EWARDS = 20210;
			public const int REWARDS = 20213;
			public const int Race = 20215;
			public const int RefreshMsg = 20220;
			public const int Ring_1st = 20227;
			public const int Ring_2nd = 20228;
			public const int Ring_3rd = 20229;
			public const int SellItemPrice = 20236;
			public const int Sliding = 20242;
			public const int StoreTimeout = 20248;
			public const int TODAYREWARD = 20252;
			public const int TOP = 20255;
			public const int TRACKINFO = 20257;
			public const int TRACK_comma = 20258;
			public const int TiltA = 20259;
			public const int TiltB = 20260;
			public const int TireLvTitle = 20265;
			public const int TopSpeed = 20272;
			public const int Total = 20273;
			public const int UNAVAILBLE = 20277;
			public const int UnableToPurchase = 20278;
			public const int UnableToPurchase_Msg_Gem = 20279;
			public const int WAITING = 20288;
			public const int Wheel = 20292;
			public const int YOUR_BEST_TIME = 20294;
		}
	}
}
