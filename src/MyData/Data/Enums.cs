namespace MyData.Data
{
	#region Goods / costs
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

	public enum eTicketType
	{
		Battery,
		Ticket,
		Token,
		PlayPoint,
		None,
		max,
	}

	public enum eERRechargeType
	{
		Charge,
	}

	public enum eShopType
	{
		CoinShop = 1,
		GemShop,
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

	public enum ePartsType
	{
		Operation,
		Oper = Operation,
		Control,
		Tire,
		ClassUp,
	}

	public enum ePartsPostion
	{
		Base,
		JumpParts,
	}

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

	public enum eRaceType
	{
		None,
		ItemRace,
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

	public enum eStageClearSubType
	{
		NONE,
		NitroMaxUse,
		Jump,
		Drift,
		NearMiss,
		PerfectRace,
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

	public enum eMessageBoardType
	{
		Campaign,
		Multi,
		WGP,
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

	public enum eGroundEffectType
	{
		ASPHALT,
		Max,
	}
	#endregion

	#region Scenario
	public enum eCharName
	{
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
	public enum eNationType
	{
		GBR,
		KOR,
	}

	public enum eNationGroup
	{
	}

	public enum eLanguageType
	{
		EN,
	}

	public enum eVipType
	{
		Bronze,
		Silver,
		Gold,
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
