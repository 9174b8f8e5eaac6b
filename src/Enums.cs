using MyData.Data;

#region UI
// Names are the view names: ResourceManager loads "UI/MainUI/" + e.
public enum eMainUI
{
	MU_NONE,
	MU_LOGO_DORSAREN,
	MU_DOWNLOAD,
	MU_LOAD_TUTORIAL_RACE,
	MU_LOADLOBBY,
	MU_LOBBY,
	MU_UPGRADE,
	MU_CUSTOMIZE,
	MU_CREDIT,
	MU_SHOWROOM,
	MU_SHOWROOM_TRIAL,
	MU_LOBBY_TO_RACE,
	MU_CAMERA_SCENE,
	MU_STAGE,
	MU_RACE_TO_LOBBY,
}

// Names are the view names: ResourceManager loads "UI/SubUI/" + e.
public enum eSubUI
{
	SU_NONE,
	NONE = SU_NONE,
	SU_MSGBOX_OK,
	SU_MSGBOX_OK_SUB,
	SU_MSGBOX_YESNO,
	SU_MSGBOX_BUYIT,
	SU_MSGBOX_SHOP_REFRESH,
	SU_MSGBOX_WAIT,
	SU_MSGBOX_VIP_LEVELUP,
	SU_MSGBOX_CONNECTION_ERROR,
	SU_MSGBOX_ENTERMULTIRACE,
	SU_MSGBOX_TICKETS_REFRESH,
	SU_POPUP_BLANK,
	SU_POPUP_AGREEMENT,
	SU_POPUP_LOGIN_SNS,
	SU_POPUP_LOGIN_DORSAREN,
	SU_POPUP_PROFILE_REGISTRATION,
	SU_POPUP_MYINFO,
	SU_POPUP_NAMESETTING,
	SU_POPUP_OPTION,
	SU_POPUP_SELECT_LANGUAGE,
	SU_POPUP_COUPON,
	SU_POPUP_MOREGAMES,
	SU_POPUP_MAIL,
	SU_POPUP_DAILYREWARD,
	SU_POPUP_DAILYREWARD_RESULT,
	SU_POPUP_DAILYMISSION,
	SU_POPUP_SHOP_MAIN,
	SU_POPUP_SHOP_BPAM,
	SU_POPUP_SHOP_COINPACK,
	SU_POPUP_SHOP_PACKAGE,
	SU_POPUP_SIGNATURE,
	SU_POPUP_VIP,
	SU_POPUP_EXCLUSIVE_ITEMS,
	SU_POPUP_EXCLUSIVE_ITEMS_RESULT,
	SU_POPUP_CARGO,
	SU_POPUP_CARGO_CHANGE,
	SU_POPUP_CARGO_INFO,
	SU_POPUP_CARGO_MODE,
	SU_POPUP_UPGRADE_PARTS,
	SU_POPUP_UPGRADE_PARTS_INFO,
	SU_POPUP_INVENTORY,
	SU_POPUP_INVENTORY_INFO,
	SU_POPUP_INVENTORY_SELL,
	SU_POPUP_FRIEND,
	SU_POPUP_INVITE_FB_FRIEND,
	SU_POPUP_RANKING,
	SU_POPUP_SELECT_MODE,
	SU_POPUP_CHAPTER_SELECT,
	SU_POPUP_MODE_CAMPAIGN,
	SU_POPUP_MODE_WGP,
	SU_POPUP_MODE_REWARDS,
	SU_POPUP_SELECT_WGP_RANK,
	SU_POPUP_MODE_MULTI,
	SU_POPUP_MULTI_MAIN,
	SU_POPUP_MULTI_FRIEND_RACE,
	SU_POPUP_MULTI_LP_REWARD_LIST,
	SU_POPUP_MULTI_SEASON_REWARD_LIST,
	SU_POPUP_LIMIT_MAIN,
	SU_POPUP_LIMIT_RACE_SELECT,
	SU_POPUP_LIMIT_STAGE_SELECT,
	SU_POPUP_LIMIT_GROUP_CAR,
	SU_POPUP_PAUSE,
	SU_RACE_RESULT_SUCCESS_FAILED,
	SU_RACE_RESULT_BOX_REWARDS,
	SU_RACE_RESULT_POTENTIAL_REWARDS,
	SU_RACE_RESULT_POTENTIAL_REWARDS2,
	SU_RACE_RESULT_LEVEL_REWARDS,
	SU_RACE_RESULT_FINISH,
	SU_EFFECT_LEVELUP,
	SU_EFFECT_CLASSUP,
	SU_EFFECT_NEWCAR,
	SU_SCENARIO_GUIDE,
	SU_SCENARIO_NEWCAR,
	SU_SCENARIO_LOBBY,
	SU_SCENARIO_CHAPTER,
	SU_SCENARIO_RACE,
	SU_TUTORIAL_GUIDE,
	SU_TUTORIAL_GUIDE_DESC,
	SU_OPEN_TRIAL_MAIN,
	IG_UI,
}

// (int) is uPopupShop_Main's tab index.
public enum eShopMainType
{
	Special,
	Package,
	PartsPackage,
	CoinShop,
	GemShop,
}

// (int) is uPopupShop_BPAM's tab index.
public enum eShopBPAMType
{
	BPMarket,
	AfterMarket,
}
#endregion

#region Game
// (int) is the RV3_ModeTable ID: 0 campaign, 2 WGP, 3 multiplay, 4 limit (uPopupMode_Campaign, uPopupMode_Wgp, UIEffectLevelUp).
// The campaign's older names are kept as aliases, each where a caller uses it for the campaign: NORMAL and LIMIT and
// TRIAL get the campaign rule (RaceManager), MAIN gets the battery refill (uTicketCharge), RACE shows the bonus
// missions (uSubChallengeMain), RANKING the campaign's random reward (uRaceRsult_Potential_Rewards), GP returns to
// the chapter select (uPopupPause).
public enum eGameMode
{
	CAMPAIGN,
	NORMAL = CAMPAIGN,
	MAIN = CAMPAIGN,
	RACE = CAMPAIGN,
	RANKING = CAMPAIGN,
	GP = CAMPAIGN,
	WGP = 2,
	MULTIPLAY,
	MULTI = MULTIPLAY,
	LIMIT,
	TRIAL,
	NONE,
}

// (int) 0..3 are looped by uBottomBar; ToString is sent with the upgrade request.
public enum ePartsType
{
	Operation,
	Oper = Operation,
	Control,
	Tire,
	ClassUp,
}

// LobbyManager tests GameManager.CurrentRaceMode, an ePlayType, against eRACEMODE.NONE.
public static class eRACEMODE
{
	public const ePlayType NONE = ePlayType.None;
}

// Names are resource names: "Light/" + e; a race light is "LT_" + eMapNameType.
public enum eLightType
{
	None,
	LT_NONE = None,
	LT_LOBBY,
	LT_Mart,
	LT_Mountain,
	LT_TownAlley,
	LT_TownAlleySunset,
}

// Names are resource names: "Camera/" + e. (int) is saved in PlayerPrefs; 2 (CT_RACE_FAR) is the default race camera.
public enum eCameraType
{
	CT_NONE,
	CT_LOBBY,
	CT_RACE_FAR,
	CT_RACE_CLOSE,
	CT_RACE_FPS,
	CT_RACE_SPLINE,
}

// Bit flags of QualityManager's option mask.
[System.Flags]
public enum eQUALITY_OPTION
{
	NOT_DRAW_OUT_OF_DIST = 1 << 0,
	NOT_DRAW_OUT_OF_CAMERA = 1 << 1,
	NOT_USE_MAP_HIGHSHADER = 1 << 2,
	NOT_USE_ACCELSHADER = 1 << 3,
	NOT_USE_CAR_HIGHSHADER = 1 << 4,
	NOT_DRAW_CAR_INFRAME = 1 << 5,
	NOT_DRAW_CAR_SHADOW = 1 << 6,
}

// Names are resource names: "UI/Sign/" + e (set on the track's SignPoints).
public enum eSignType
{
}

// (int) indexes TrackSign's two sign objects.
public enum eSignOnOffType
{
}

public enum eTutorialPopupType
{
}

// FaceBookMgr keeps it as an int.
public enum eLoginType
{
	DEFAULT,
	ONLYSIMPLE,
	INVITE,
}

// FaceBookMgr keeps it as an int; uSocial binds the account with 0.
public enum eFaceBookPlatformBindType
{
	LOGIN,
	SCREENSHOT,
	INVITEFRIEND,
}
#endregion
