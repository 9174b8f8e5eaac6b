namespace Revolt3
{
	public static partial class Constants
	{
		/// <summary> Category, action and label names of the analytics events and campaigns; each is its own name. </summary>
		public static class Ananlytics
		{
			public const float Value_Count = 1f;
			public const string Action_AfterMarket = "Action_AfterMarket";
			public const string Action_BPMarket = "Action_BPMarket";
			public const string Action_Battery = "Action_Battery";
			public const string Action_CampaignMode = "Action_CampaignMode";
			public const string Action_Car = "Action_Car";
			public const string Action_Coin = "Action_Coin";
			public const string Action_FreeCoin = "Action_FreeCoin";
			public const string Action_FreeGem = "Action_FreeGem";
			public const string Action_Gem = "Action_Gem";
			public const string Action_LimitMode = "Action_LimitMode";
			public const string Action_Login = "Action_Login";
			public const string Action_ModeType = "Action_ModeType";
			public const string Action_Package = "Action_Package";
			public const string Action_PartPack = "Action_PartPack";
			public const string Action_Premium = "Action_Premium";
			public const string Action_RaceEnd = "Action_RaceEnd";
			public const string Action_ShareFB = "Action_ShareFB";
			public const string Action_Special = "Action_Special";
			public const string Action_Standard = "Action_Standard";
			public const string Action_Vip = "Action_Vip";
			public const string Action_WGPMode = "Action_WGPMode";
			public const string Category_Ads = "Category_Ads";
			public const string Category_ExclusiveItem = "Category_ExclusiveItem";
			public const string Category_Game = "Category_Game";
			public const string Category_IAP = "Category_IAP";
			public const string Category_Shop = "Category_Shop";
			public const string IAP_Item_Go_Shop_Am = "IAP_Item_Go_Shop_Am";
			public const string IAP_Item_Go_Shop_Bp = "IAP_Item_Go_Shop_Bp";
			public const string IAP_Item_Go_Shop_Coin = "IAP_Item_Go_Shop_Coin";
			public const string IAP_Item_Go_Shop_Gem = "IAP_Item_Go_Shop_Gem";
			public const string IAP_Item_Go_Shop_Package = "IAP_Item_Go_Shop_Package";
			public const string IAP_Item_Go_Shop_PartPackage = "IAP_Item_Go_Shop_PartPackage";
			public const string IAP_Item_Go_Shop_Special = "IAP_Item_Go_Shop_Special";
			public const string Label_Coin = "Label_Coin";
			public const string Label_Cost1 = "Label_Cost1";
			public const string Label_Cost5 = "Label_Cost5";
			public const string Label_Currency_USD = "Label_Currency_USD";
			public const string Label_FaceBook = "Label_FaceBook";
			public const string Label_Free = "Label_Free";
			public const string Label_Gem = "Label_Gem";
			public const string Label_Guest = "Label_Guest";
			public const string Label_InGame = "Label_InGame";
			public const string Label_Lobby = "Label_Lobby";
			public const string Label_Mode_Item = "Label_Mode_Item";
			public const string Label_Mode_Speed = "Label_Mode_Speed";
			public const string Label_PotentialReward = "Label_PotentialReward";
			public const string Label_Purchase = "Label_Purchase";
			public const string Label_Ralvanex = "Label_Ralvanex";
			public const string Label_Refresh = "Label_Refresh";
			public const string Label_Replay = "Label_Replay";
			public const string Label_StagePlay = "Label_StagePlay";
			public const string Label_StageResult_Fail = "Label_StageResult_Fail";
			public const string Label_StageResult_Success = "Label_StageResult_Success";
			public const string Label_TotalPlay = "Label_TotalPlay";
			public const string Label_Video = "Label_Video";
			public const string PM_Entry_CampaignMode = "PM_Entry_CampaignMode";
			public const string PM_Entry_Cargo = "PM_Entry_Cargo";
			public const string PM_Entry_ClassUp = "PM_Entry_ClassUp";
			public const string PM_Entry_Customize = "PM_Entry_Customize";
			public const string PM_Entry_Download = "PM_Entry_Download";
			public const string PM_Entry_ExclusiveItem = "PM_Entry_ExclusiveItem";
			public const string PM_Entry_Inventory = "PM_Entry_Inventory";
			public const string PM_Entry_LevelUp = "PM_Entry_LevelUp";
			public const string PM_Entry_LimitMode = "PM_Entry_LimitMode";
			public const string PM_Entry_Load2Lobby = "PM_Entry_Load2Lobby";
			public const string PM_Entry_Load2Tutorial = "PM_Entry_Load2Tutorial";
			public const string PM_Entry_Lobby = "PM_Entry_Lobby";
			public const string PM_Entry_Lobby2Race = "PM_Entry_Lobby2Race";
			public const string PM_Entry_Login = "PM_Entry_Login";
			public const string PM_Entry_ModeSelect = "PM_Entry_ModeSelect";
			public const string PM_Entry_MultiMode = "PM_Entry_MultiMode";
			public const string PM_Entry_NewCar = "PM_Entry_NewCar";
			public const string PM_Entry_Option = "PM_Entry_Option";
			public const string PM_Entry_Race2Lobby = "PM_Entry_Race2Lobby";
			public const string PM_Entry_ShowRoom = "PM_Entry_ShowRoom";
			public const string PM_Entry_Stage = "PM_Entry_Stage";
			public const string PM_Entry_Upgrade = "PM_Entry_Upgrade";
			public const string PM_Entry_VipLevelUp = "PM_Entry_VipLevelUp";
			public const string PM_Entry_WGPMode = "PM_Entry_WGPMode";
			public const string PM_RaceResult_Campaign_Fail = "PM_RaceResult_Campaign_Fail";
			public const string PM_RaceResult_Campaign_Success = "PM_RaceResult_Campaign_Success";
			public const string PM_RaceResult_Limit_Fail = "PM_RaceResult_Limit_Fail";
			public const string PM_RaceResult_Limit_Success = "PM_RaceResult_Limit_Success";
		}
	}
}
