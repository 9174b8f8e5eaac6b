namespace Revolt3
{
	// The rules step through these in order ((int)step + 1).
	public enum eRuleStep
	{
		StartCountDown,
		Start,
		Race,
		EndCountDown,
		Result,
		End,
	}

	// UserData.GetCampaignClearState: -1 locked, 0 open, 1 cleared.
	public enum eClear
	{
		Clear = 1,
	}

	public enum EClear
	{
		Normal = 1,
	}
}

namespace Revolt3.Mode
{
	// Parsed from the race result's "rewardtype".
	public enum eResultRewardType
	{
		mainreward,
		subreward,
		rndItem,
		rndbox,
		Lottery,
	}
}

namespace Revolt3.Car
{
	public enum DriveType
	{
		FourWheelDrive,
		FrontWheelDrive,
		RearWheelDrive,
	}
}

namespace Revolt3.Effect
{
	public enum EffectType
	{
		None,
		SparkExplosion,
		NitroExplosion,
		RaceItemBoxOpen,
		RewardItemBoxOpen,
		FireworkReady,
		FireworkExplosion,
		FireWorkExplosionNoneTarget,
		WaterBombExplosion,
		WaterPrison,
		StarExplosion,
		ShieldExplosion,
		PowerRocketExplosion,
		IceBulletExplosion,
		ElectroPulseFire,
		ElectroPulseExplosion,
		UINitroItem,
	}
}

namespace Revolt3.UI.Card
{
	// uCard casts (int)eDrawingType - 1 to it.
	public enum eTYPE
	{
		Standard,
		Premium,
		Vip,
	}
}

namespace Revolt3.UI.Ranking
{
	// (int) is sent to the server; Top's tab index is (int) - 1.
	public enum eTAB_TYPE
	{
		None,
		B_CLASS,
		C_CLASS,
		D_CLASS,
		Multi,
	}

	// (int) is sent to the server; Top's sub-tab index is (int) - 1.
	public enum eRANK_TYPE
	{
		Today = 1,
		Season,
		Top,
	}

	public enum eUI_Mode
	{
		NONE,
		WGP_SEASON,
		WGP_TODAY,
	}
}
