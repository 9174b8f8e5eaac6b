// Part of the game server stand-in: answers the game's HTTP requests ({"err": code, ...}) from its account records and the game data.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		#region Errors (NetworkManager.HttpResult)
		static class Err
		{
			public const int HttpError = 3, NewUser = 16;
			public const int NotEnoughBattery = 10001, NotEnoughGem = 10002, NotEnoughBp = 10004, NotEnterLevel = 10006, NotEnoughGold = 10007;
			public const int NotBuyAfterId = 10008, NotBuyBpId = 10009, SameCarPart = 10010, NotEnoughCarKit = 10011, NotEnoughMaterial = 10012;
			public const int NotStepUp = 10013, NotEnoughTicket = 10015, NotEnoughToken = 10016, AlreadyBuyDecal = 10017;
			public const int NotEnoughLimitRetry = 10018, NotFullLimitBuy = 10019, AlreadyFacebookUser = 10020, AlreadyDorsarenUser = 10021;
			public const int UserNotFound = 10022, AlreadyInvite = 10023, FreeGachaHack = 10024, PasswordFail = 10025, SearchNotFound = 10026;
			public const int AlreadyFriend = 10027, NotCoupon = 10028, UsedCoupon = 10029, NotAdReward = 10030;
			public const int ResourceShopGoods = 50002, ResourceCampaign = 50003, ResourceCarBody = 50007, ResourceShop = 50008;
			public const int ResourceCarStep = 50009, ResourceCarJoint = 50010, ResourceDrawing = 50011, ResourceNotLimit = 50013;
			public const int NotFoundCarParts = 70007, LogicError = 70009, System = 70011, InAppHack = 70012;
		}

		sealed class GameError : Exception
		{
			public readonly int Code;
			public GameError(int _code) : base("game error " + _code) { Code = _code; }
		}

		static GameError Fail(int _code) { return new GameError(_code); }
		#endregion

		#region State
		readonly object m_Lock = new object();
		readonly GameData m_Data;
		readonly string m_StorePath;
		Store m_Store;
		readonly Dictionary<string, ulong> m_Sessions = new Dictionary<string, ulong>(StringComparer.Ordinal);
		readonly Random m_Random = new Random();
		IReadOnlyDictionary<string, string> m_Form;
		JsonArray m_News;											// daily_mission news of the request

		static readonly JsonSerializerOptions s_StoreOptions = new JsonSerializerOptions { IncludeFields = true, WriteIndented = true };
		#endregion

		/// <summary>_dbPath: the game data DB; _storeFolder: where the account records are kept between runs.</summary>
		public GameRequests(string _dbPath, string _storeFolder)
		{
			m_Data = new GameData(_dbPath);
			Directory.CreateDirectory(_storeFolder);
			m_StorePath = Path.Combine(_storeFolder, "accounts.json");
			m_Store = File.Exists(m_StorePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(m_StorePath), s_StoreOptions) ?? new Store() : new Store();
		}

		/// <summary>The JSON answer text of one request: _method is the path after the server URL, _form its form fields.</summary>
		public string Answer(string _method, IReadOnlyDictionary<string, string> _form)
		{
			lock (m_Lock)
			{
				m_Form = _form ?? new Dictionary<string, string>();
				m_News = new JsonArray();
				JsonObject answer = new JsonObject { ["err"] = 0 };
				string before = JsonSerializer.Serialize(m_Store, s_StoreOptions);
				try
				{
					JsonObject payload = Dispatch(_method);
					foreach (var pair in payload.ToList())
					{
						payload.Remove(pair.Key);
						answer[pair.Key] = pair.Value;
					}
					if (m_News.Count > 0)
						answer["daily_mission"] = m_News;
					Save();
				}
				catch (Exception e)
				{
					// a refused request changes nothing
					m_Store = JsonSerializer.Deserialize<Store>(before, s_StoreOptions);
					if (!(e is GameError))
						Console.Error.WriteLine("[GameServer] " + _method + ": " + e);
					answer = new JsonObject { ["err"] = e is GameError error ? error.Code : Err.System };
				}
				return answer.ToJsonString();
			}
		}

		JsonObject Dispatch(string _method)
		{
			string method = (_method ?? string.Empty).Trim('/');
			switch (method)
			{
				case "Connect": return Connect();
				case "GuestId": return GuestId();
				case "CreateUser": return CreateUser();
			}

			Account account = Session();
			Refresh(account);
			switch (method)
			{
				case "Userinfo": return Userinfo(account);
				case "RegisterGCM": return RegisterGcm(account);
				case "PlatformBind": return PlatformBind(account);
				case "NickChange": return NickChange(account);
				case "MsgCheck": return MsgCheck(account);
				case "MsgList": return MsgList(account);
				case "MsgRead": return MsgRead(account);
				case "Daily_mission": return DailyMission(account);
				case "Daily_reward": return DailyReward(account);
				case "CarSelect": return CarSelect(account);
				case "CarUpgrade": return CarUpgrade(account);
				case "CarBuy": return CarBuy(account);
				case "ChoiceDecal": return ChoiceDecal(account);
				case "BuyDecal": return BuyDecal(account);
				case "Payload": return new JsonObject { ["payload"] = Guid.NewGuid().ToString("N") };
				case "BuyShop": return BuyShop(account);
				case "ShopList_V2_Goods": return ShopListGoods(account);
				case "ShopList_V2_BP": return ShopListBp(account);
				case "ShopReflash": return ShopRefresh(account);
				case "Gacha": return Gacha(account);
				case "SellItem": return SellItem(account);
				case "BatteryCharge": return BatteryCharge(account);
				case "BuyLimitTicket": return BuyLimitTicket(account);
				case "RaceStart": return RaceStart(account);
				case "RaceEnd": return RaceEnd(account);
				case "ChoiceRndItem": return ChoiceRndItem(account);
				case "IGPInfo": return IgpInfo(account);
				case "IGPStart": return IgpStart(account);
				case "IGPRaceEnd": return IgpRaceEnd(account);
				case "RankList": return RankList(account);
				case "MultiInfo": return MultiInfo(account);
				case "MultiJoin": return MultiJoin(account);
				case "MutilRaceEnd": return MultiRaceEnd(account);
				case "FriendList": return FriendList(account);
				case "FriendInfo": return FriendInfo(account);
				case "FriendSearch": return FriendSearch(account, null);
				case "FriendSearchV2": return FriendSearch(account, Str("type"));
				case "FriendWait": return new JsonObject { ["wait_invate_friend"] = FriendArray(Waiting(account)) };
				case "FriendInvite": return FriendInvite(account);
				case "FriendInviteConfirm": return FriendInviteConfirm(account);
				case "FriendDelete": return FriendDelete(account);
				case "Facebook": return FacebookFriends(account);
				case "EventADReward": return AdReward(account);
				case "EventMoreGameInfo": return new JsonObject { ["more_list"] = new JsonArray(account.MoreGames.Select(id => (JsonNode)new JsonObject { ["more_id"] = id }).ToArray()) };
				case "EventMoreGame": return MoreGameReward(account);
				case "EventItem": return EventItem(account);
				case "EventCoupon": return Coupon(account);
			}
			throw Fail(Err.HttpError);
		}

		#region Sessions, store
		Account Session()
		{
			string token = Str("accesstoken");
			if (token.Length == 0 || !m_Sessions.TryGetValue(token, out ulong uuid))
				throw Fail(Err.UserNotFound);
			return ByUuid(uuid) ?? throw Fail(Err.UserNotFound);
		}

		string OpenSession(Account _account)
		{
			foreach (string old in m_Sessions.Where(p => p.Value == _account.Uuid).Select(p => p.Key).ToList())
				m_Sessions.Remove(old);
			string token = Guid.NewGuid().ToString("N");
			m_Sessions[token] = _account.Uuid;
			_account.LastLogin = Now;
			return token;
		}

		Account ByUuid(ulong _uuid) { return m_Store.Accounts.FirstOrDefault(a => a.Uuid == _uuid); }

		Account ByToken(string _token) { return m_Store.Accounts.FirstOrDefault(a => a.Token == _token); }

		Account ByLogin(string _pid, string _id)
		{
			return m_Store.Accounts.FirstOrDefault(a => a.Logins.TryGetValue(_pid, out string id) && id == _id);
		}

		void Save()
		{
			string temp = m_StorePath + ".tmp";
			File.WriteAllText(temp, JsonSerializer.Serialize(m_Store, s_StoreOptions));
			File.Move(temp, m_StorePath, true);
		}
		#endregion

		#region Form fields
		string Str(string _key) { return m_Form.TryGetValue(_key, out string v) && v != null ? v : string.Empty; }

		int Int(string _key)
		{
			string s = Str(_key);
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
				return i;
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? (int)d : 0;
		}

		double Real(string _key)
		{
			return double.TryParse(Str(_key), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
		}

		bool Bool(string _key) { string s = Str(_key); return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase); }

		JsonNode JsonField(string _key)
		{
			try { return JsonNode.Parse(Str(_key)); }
			catch (JsonException) { return null; }
		}
		#endregion

		#region Time (the game's clock: DateClass.Now)
		static DateTime Now { get { return DateTime.UtcNow.AddHours(-5); } }

		static string Date(DateTime _time) { return _time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

		/// <summary>Whole weeks since 1970-01-05 (a Monday): the WGP and multiplay seasons.</summary>
		static long Week(DateTime _time) { return (long)Math.Floor((_time - new DateTime(1970, 1, 5)).TotalDays / 7); }

		static DateTime WeekEnd(long _week) { return new DateTime(1970, 1, 5).AddDays((_week + 1) * 7); }
		#endregion
	}
}
