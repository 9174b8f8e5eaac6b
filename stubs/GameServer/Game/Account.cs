// Part of the game server stand-in: the account records it keeps between runs (one JSON file in the store folder).
using System;
using System.Collections.Generic;

namespace Revolt3.GameServer
{
	/// <summary>Everything the stand-in stores: the accounts and the uuid counter.</summary>
	sealed class Store
	{
		public ulong NextUuid = 1;
		public List<Account> Accounts = new List<Account>();
	}

	/// <summary>One player's record. Times are in the game's clock (DateClass.Now: UTC-5).</summary>
	sealed class Account
	{
		#region Identity
		public ulong Uuid;
		public string Token;											// the public id friends and rankings use
		public Dictionary<string, string> Logins = new Dictionary<string, string>();	// pid (facebook, dorsaren, guest) -> id
		public string FirstPid;
		public string Password = string.Empty;						// the dorsaren password
		public string Nickname = string.Empty;
		public string Country = string.Empty;
		public string PicUrl = string.Empty;
		public string GcmId = string.Empty;
		public bool RegisterBonus;									// AccountCreateBonus paid
		public DateTime LastLogin;
		public long Ver;
		#endregion

		#region Money, levels
		public int Gold;
		public int Gem;
		public int Bp;
		public int VipExp;											// all of it, from VIP 1
		public int Level = 1;
		public int Exp;												// within the level
		public int TotalCoin;
		public int TotalRaceCampaign;
		public int TotalRaceLimit;
		public int TotalRaceGP;
		public double TotalRange;
		public DateTime MonthlyEnd;									// the monthly pass lasts until this day (inclusive)
		public int[] ItemLevels = new int[3];
		#endregion

		#region Cars, inventory
		public int SelectCar;
		public int NextCarIndex = 1;
		public List<Car> Cars = new List<Car>();
		public SortedDictionary<int, int> Materials = new SortedDictionary<int, int>();	// item id -> count (kept at 0 once seen)
		public Dictionary<int, Battery> Batteries = new Dictionary<int, Battery>();		// eTicketType -> battery
		#endregion

		#region Mail, missions, attendance
		public int NextMailIndex = 1;
		public List<Mail> Mails = new List<Mail>();
		public DateTime MissionDay;
		public Dictionary<int, Mission> Daily = new Dictionary<int, Mission>();			// RV3_DailyChallangeTable id
		public Dictionary<int, Mission> Events = new Dictionary<int, Mission>();		// RV3_EventChallangeTable id
		public int AttendanceDays;
		public DateTime AttendanceDay;
		public List<string> UsedCoupons = new List<string>();			// codes (upper case)
		public List<int> MoreGames = new List<int>();
		public AdCount AdCoin = new AdCount();
		public AdCount AdGem = new AdCount();
		public FreeDraw FreeNormal = new FreeDraw();
		public FreeDraw FreePremium = new FreeDraw();
		#endregion

		#region Stages, modes
		public Dictionary<int, Stage> Stages = new Dictionary<int, Stage>();
		public int PendingStage;									// RaceStart's stage, cleared at RaceEnd
		public Lottery Lottery;
		public int NextLotteryId = 1;
		public string WgpKey = string.Empty;
		public int WgpPending;										// IGPStart's WGP row
		public List<WgpDay> WgpDays = new List<WgpDay>();
		public List<Season> WgpSeasons = new List<Season>();
		public int[] WgpFirst = new int[4];							// by eCarRankType: daily 1st places, 2nd places, best daily rank
		public int[] WgpSecond = new int[4];
		public int[] WgpBest = new int[4];
		public List<Season> MultiSeasons = new List<Season>();
		#endregion

		#region Friends, shops
		public List<ulong> Friends = new List<ulong>();
		public List<ulong> Invited = new List<ulong>();				// invitations this account sent
		public RandomShop BpShop = new RandomShop();
		public RandomShop AfterShop = new RandomShop();
		#endregion
	}

	sealed class Car
	{
		public int Index;
		public int JointId;
		public int OperationLevel;
		public int ControlLevel;
		public int TireLevel;
		public int UpgradeLevel;
		public int DecalSlot;
		public int[][] Paint = { new[] { -1, -1, -1, -1 }, new[] { -1, -1, -1, -1 }, new[] { -1, -1, -1, -1 } };
		public int[] DecalBuy = { 1, 0, 0 };
		public int[] OperationSlots = new int[4];
		public int[] ControlSlots = new int[4];
		public int[] TireSlots = new int[4];
		public int UseQty;
	}

	/// <summary>A Battery, Ticket or Token: the count at Tick; one more each recharge period after Tick while under the maximum.</summary>
	sealed class Battery
	{
		public int Count;
		public DateTime Tick;
	}

	sealed class Mail
	{
		public int Index;
		public int Type;											// MailItem.eType: 1 WGP, 2 EVENT, 3 MESSAGE
		public string Title = string.Empty;
		public string Message = string.Empty;
		public int RewardType;										// eRewardType
		public int ItemId;
		public int Qty;
		public DateTime Expire;
	}

	sealed class Mission
	{
		public int Qty;
		public bool Taken;
	}

	sealed class AdCount
	{
		public int Count;
		public DateTime Date;
	}

	/// <summary>Free draws left on the day of the last one, and its time.</summary>
	sealed class FreeDraw
	{
		public int Count;
		public DateTime Last;
	}

	/// <summary>A campaign or limit stage record (singlestage).</summary>
	sealed class Stage
	{
		public bool Success;
		public int BestTime;
		public int Rank;
		public int PlayCount;										// limit plays on PlayDate
		public DateTime PlayDate;
		public int BuyCount;										// limit recharges on BuyDate
		public DateTime BuyDate;
	}

	/// <summary>The potential-reward cards of the last RaceEnd: reward 1 is paid with the race, 2 and 3 by ChoiceRndItem.</summary>
	sealed class Lottery
	{
		public int Id;
		public int GroupNum;
		public int Picks;
		public int[] ItemIds = new int[3];
		public int[] Values = new int[3];
	}

	/// <summary>The best WGP time of one track period.</summary>
	sealed class WgpDay
	{
		public int RankType;
		public int RowId;
		public long Slot;
		public int BestTime;
		public int Plays;
		public bool Settled;
	}

	/// <summary>Points of one weekly season (WGP by rank type, or multiplay BP/LP).</summary>
	sealed class Season
	{
		public int RankType;
		public long Week;
		public int Points;
		public int Races;
		public int Bp;
		public int TodayBp;
		public int TodayLp;
		public DateTime Today;
		public int LpRewarded;										// RV3_MultiplayLPRewardTable rows paid
		public int BestTime;
		public bool Settled;
	}

	sealed class RandomShop
	{
		public List<ShopSlot> Slots = new List<ShopSlot>();
		public DateTime NextRefresh;
		public int RefreshLeft;
		public DateTime RefreshDay;
	}

	sealed class ShopSlot
	{
		public int GoodsId;
		public bool Sold;
	}
}
