namespace MyData.Data
{
	#region Goods / costs
	// None and Null both mean no reward (mail items, level-up rows).
	public enum eRewardType
	{
		None,
		Null = None,
		Coin,
		Gem,
		BP,
		XP,
		Item,
		Battery,
		Ticket,
		Token,
		LP,
		VipCard1,
		VipCard2,
		VipCard3,
	}

	public enum eCostType
	{
		None,
		Coin,
		Gem,
		BP,
		Cash,
	}

	public enum eAttendanceRewardType
	{
		Coin,
		Gem,
	}

	// Battery first and None after the real types: UserData loops Battery..None with ++.
	// PlayPoint is the battery's older name: uCargo_Menu gives it the battery's thunder icon, its callers pass Battery.
	public enum eTicketType
	{
		Battery,
		PlayPoint = Battery,
		Ticket,
		Token,
		None,
		max,
	}

	public enum eERRechargeType
	{
		Charge,
	}

	// NetworkManager.BuyShop_InApp skips the inventory update for default(eShopType): the gem (cash) shop.
	public enum eShopType
	{
		GemShop,
		CoinShop,
		PackageShop,
		Monthly,
		BPShop,
		AfterMarket,
	}

	public enum eGoodsType
	{
		Package,
	}

	public enum eGoodsIcon
	{
		Red,
	}

	public enum eGoodsSubIcon
	{
	}

	public enum eSaleEventType
	{
	}

	public enum eMarketType
	{
	}

	// (int) - 1 is the card look Revolt3.UI.Card.eTYPE (uCard).
	public enum eDrawingType
	{
		None,
		Normal,
		Premium,
		VIP,
	}

	public enum eMaterialType
	{
		Piece,
		Iron,
		Plastic,
		Gum,
		Carbon,
		Titanium,
	}

	public enum eGetConditionType
	{
		None,
		CampaignMode,
		LimitMode,
		Event,
		Drawing,
		AfterMarket,
		BPShop,
	}
	#endregion

	#region Car
	public enum eBodyType
	{
		None,
		Onroad,
		Buggy,
		Monster,
	}

	// Slots 1..4 index the 4-slot step arrays of CarParts as (int)pos - 1; the jump part is the last slot.
	public enum ePartsPostion
	{
		Base,
		JumpParts = 4,
	}

	// D, C, B are BodyStartGrade 1, 2, 3.
	public enum eCarRankType
	{
		None,
		D,
		C,
		B,
	}

	public enum eCarDriveType
	{
		FrontWheelDrive,
		RealWheelDrive,
	}

	public enum eBoosterType
	{
	}
	#endregion

	#region Mode / stage
	public enum ePlayType
	{
		None,
		Speed,
		Item,
	}

	// RV3_CampaignModeTable.DefaultRaceSelect: the race type a stage's popup selects (uBottomMenu: neither None nor ItemRace is a speed race).
	public enum eRaceType
	{
		None,
		ItemRace,
		SpeedRace,
	}

	public enum eGPType
	{
		DGP,
		WGP,
	}

	public enum eRaceDayType
	{
		Daily,
		Weekly,
	}

	public enum eCampaignModeType
	{
		Campaign,
	}

	// 0 is a plain stage.
	public enum eStageType
	{
		Boss = 1,
	}

	public enum eStageClearType
	{
		Rank,
		FirstPlace,
		Boss,
	}

	// (int) 1..5 index RaceInfo.SubRecord; "None" is ResultReward's default sub type name.
	// The index of RaceInfo.SubRecord (BonusMissionType): NativeServiceMgr reads [1] jump, [4] perfect race, [5] nitro.
	public enum eStageClearSubType
	{
		NONE,
		None = NONE,
		Jump,
		Drift,
		NearMiss,
		PerfectRace,
		NitroMaxUse,
	}

	public enum eMultiplayType
	{
	}

	public enum eChallangeType
	{
		General,
		Monthly,
	}

	public enum eOpenSystemType
	{
		Null,
		Limit,
		GrandPrix,
		Multiplay,
	}

	// RV3_ModeTable IDs (UIEffectLevelUp: 2 grand prix, 3 multiplay, 4 limit).
	public enum ePlayModeType
	{
		WGP = 2,
		Multi,
		Limit,
	}

	// (int) is the result board Animator's "GameType".
	public enum eMessageBoardType
	{
		Campaign,
		Multi,
		WGP,
	}
	// (int) indexes CarManager's race item level array; MAX is its length.
	public enum eRaceItemTableID
	{
		Missile,
		EnemyMissile,
		AI_BossMissile,
		Dired,
		Fire,
		Mine,
		Rocket,
		AI_BossRocket,
		HapaliRocket,
		IceAttack,
		ShockAttack,
		MAX,
	}
	#endregion

	#region Track
	public enum eTrackType
	{
		Onroad,
		Offroad,
	}

	public enum eTrackLengthType
	{
		none,
		Short,
		Middle,
	}

	public enum eMapNameType
	{
		Mart,
		Mountain,
		TownAlley,
		TownAlleySunset,
	}

	public enum eDirectionType
	{
		Normal,
	}

	// (int) indexes CarDustEffect.goDust.
	public enum eGroundEffectType
	{
		ASPHALT,
		Max,
	}
	#endregion

	#region Scenario
	// Shown as the speaker's name; the portraits are UI/CharImg/<name>.
	public enum eCharName
	{
		Mia,
		Rex,
		Rookie,
		Blaze,
		Tank,
	}

	public enum eTalkPosition
	{
		LEFT,
		RIGHT,
	}

	public enum eScenarioPosition
	{
		Chapter,
		Lobby,
		RaceStart,
		RaceEnd,
	}
	#endregion

	#region User / misc
	// ISO 3166 alpha-3 names: Enum.Parse of the device country and ToString sent to the server;
	// the countries RV3_CashFXList has a column for, in its column order.
	public enum eNationType
	{
		GRC,
		ZAF,
		NLD,
		NOR,
		NZL,
		TWN,
		KOR,
		DNK,
		DEU,
		RUS,
		LBN,
		ROU,
		LUX,
		LTU,
		MYS,
		MEX,
		MAR,
		USA,
		VEN,
		VNM,
		BEL,
		BOL,
		BGR,
		SAU,
		CYP,
		SWE,
		CHE,
		ESP,
		SVK,
		SVN,
		SGP,
		ARE,
		IRL,
		EST,
		GBR,
		AUS,
		AUT,
		UKR,
		ISR,
		EGY,
		ITA,
		IND,
		IDN,
		JPN,
		CZE,
		CHL,
		CAN,
		CRI,
		COL,
		THA,
		TUR,
		PAK,
		PER,
		PRT,
		POL,
		FRA,
		FIN,
		PHL,
		HUN,
		HKG,
		BRA,
	}

	// Alpha-2 names, parsed from the iOS locale and cast to eNationType.
	public enum eNationType2
	{
		GB = eNationType.GBR,
		KR = eNationType.KOR,
	}

	public enum eNationGroup
	{
	}

	// ToString is the suffix of the string tables' assets; SetMyLanguage accepts English and Korean.
	public enum eLanguageType
	{
		EN,
		KR,
	}

	// 0: no VIP (uVipSet falls back to the bronze icon).
	public enum eVipType
	{
		Bronze = 1,
		Silver,
		Gold,
	}

	// RV3_GlobalWeightTable_INT IDs.
	public enum ENUM_GWT
	{
		WGP_POINT_PER_RACE,
	}

	public enum eAchieveType
	{
	}

	public enum eEmblemType
	{
	}

	public enum eEmblemGetType
	{
	}
	#endregion
}
