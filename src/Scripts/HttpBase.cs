using Revolt3.Web;

/// <summary>One result entry of a race (RaceEnd): the clear condition's name and its count.</summary>
public struct SingleParam
{
	public string type;
	public int value;
}

/// <summary>
/// Builds the game-server requests: path = the method's name, form fields as named here (HttpController adds
/// "accesstoken" once logged in). ints and floats in invariant text, bools as 1/0, arrays as JSON text.
/// </summary>
public class HttpBase
{
	#region Account
	public HttpRequest GuestId()
	{
		return new HttpRequest("GuestId");
	}

	/// <summary>_data: JSON {nickname, country, facebookemail}.</summary>
	public HttpRequest CreateUser(string _id, string _pw, string _pid, string _data)
	{
		return new HttpRequest("CreateUser", "id", _id, "pw", _pw, "pid", _pid, "data", _data);
	}

	public HttpRequest Userinfo(long _ver, string _picUrl)
	{
		return new HttpRequest("Userinfo", "ver", _ver, "pic_url", _picUrl);
	}

	public HttpRequest RegisterGCM(string _regId, string _os, string _nation)
	{
		return new HttpRequest("RegisterGCM", "reg_id", _regId, "os", _os, "nation", _nation);
	}

	/// <summary>_data: JSON {nickname, country}.</summary>
	public HttpRequest PlatformBind(string _pid, int _isNew, string _id, string _pw, string _data)
	{
		return new HttpRequest("PlatformBind", "pid", _pid, "isnew", _isNew, "id", _id, "pw", _pw, "data", _data);
	}

	public HttpRequest NickChange(string _nickname)
	{
		return new HttpRequest("NickChange", "nickname", _nickname);
	}
	#endregion

	#region Mail, missions
	public HttpRequest MsgCheck()
	{
		return new HttpRequest("MsgCheck");
	}

	public HttpRequest MsgList()
	{
		return new HttpRequest("MsgList");
	}

	public HttpRequest MsgRead(ulong _index)
	{
		return new HttpRequest("MsgRead", "index", _index);
	}

	public HttpRequest Daily_mission()
	{
		return new HttpRequest("Daily_mission");
	}

	/// <summary>_id 0 = every finished mission of the kind.</summary>
	public HttpRequest Daily_reward(int _id, int _kind)
	{
		return new HttpRequest("Daily_reward", "id", _id, "kind", _kind);
	}
	#endregion

	#region Shop
	public HttpRequest Payload()
	{
		return new HttpRequest("Payload");
	}

	public HttpRequest BuyShop(string _shopType, int _id, int _count, string _os, string _token, string _receipt, string _orderId)
	{
		return new HttpRequest("BuyShop", "shop_type", _shopType, "id", _id, "count", _count, "os", _os, "token", _token, "receipt", _receipt, "order_id", _orderId);
	}

	public HttpRequest ShopReflash(string _shopType)
	{
		return new HttpRequest("ShopReflash", "shop_type", _shopType);
	}

	public HttpRequest ShopList_V2_Goods(string _nation)
	{
		return new HttpRequest("ShopList_V2_Goods", "nation", _nation);
	}

	public HttpRequest ShopList_V2_BP(string _nation)
	{
		return new HttpRequest("ShopList_V2_BP", "nation", _nation);
	}

	/// <summary>A draw from table _id; a mail gift is Gacha(mail index, 2, 1).</summary>
	public HttpRequest Gacha(int _id, int _bundle, int _free)
	{
		return new HttpRequest("Gacha", "id", _id, "bundle", _bundle, "free", _free);
	}

	public HttpRequest SellItem(string _itemType, int _id, int _qty)
	{
		return new HttpRequest("SellItem", "item_type", _itemType, "id", _id, "qty", _qty);
	}

	public HttpRequest BatteryCharge(string _ticketType)
	{
		return new HttpRequest("BatteryCharge", "ticket_type", _ticketType);
	}

	public HttpRequest BuyLimitTicket(int _stageId)
	{
		return new HttpRequest("BuyLimitTicket", "stage_id", _stageId);
	}
	#endregion

	#region Cars
	public HttpRequest CarSelect(int _jointId)
	{
		return new HttpRequest("CarSelect", "joint_id", _jointId);
	}

	public HttpRequest CarUpgrade(int _jointId, int _index, int _slot, string _partsType)
	{
		return new HttpRequest("CarUpgrade", "joint_id", _jointId, "index", _index, "slot", _slot, "parts_type", _partsType);
	}

	public HttpRequest CarBuy(int _bodyId)
	{
		return new HttpRequest("CarBuy", "body_id", _bodyId);
	}

	/// <summary>The colour index of each of the decal's four parts.</summary>
	public HttpRequest ChoiceDecal(int _jointId, int _slot, int _color1, int _color2, int _color3, int _color4)
	{
		return new HttpRequest("ChoiceDecal", "joint_id", _jointId, "slot", _slot, "color_1", _color1, "color_2", _color2, "color_3", _color3, "color_4", _color4);
	}

	public HttpRequest BuyDecal(int _jointId, int _slot, int _decalGroupId)
	{
		return new HttpRequest("BuyDecal", "joint_id", _jointId, "slot", _slot, "decal_group_id", _decalGroupId);
	}
	#endregion

	#region Campaign, GP
	/// <summary>The counts of the player's Battery, Ticket and Token.</summary>
	public HttpRequest RaceStart(int _stageId, int _battery, int _ticket, int _token)
	{
		return new HttpRequest("RaceStart", "stage_id", _stageId, "battery", _battery, "ticket", _ticket, "token", _token);
	}

	/// <summary>_subRecord: JSON [{type, value}]; _lapTime in ms; _distance = track length x laps.</summary>
	public HttpRequest RaceEnd(int _stageId, SingleParam[] _subRecord, int _lapTime, int _rank, bool _missionSuccess, bool _rewardBox, float _distance)
	{
		return new HttpRequest("RaceEnd", "stage_id", _stageId, "sub_record", _subRecord, "lap_time", _lapTime, "rank", _rank, "mission_success", _missionSuccess, "reward_box", _rewardBox, "distance", _distance);
	}

	public HttpRequest ChoiceRndItem(int _id, int _groupNum, bool _first)
	{
		return new HttpRequest("ChoiceRndItem", "id", _id, "group_num", _groupNum, "first", _first);
	}

	public HttpRequest IGPInfo(string _type)
	{
		return new HttpRequest("IGPInfo", "type", _type);
	}

	public HttpRequest IGPStart(int _stageId, int _ticket, string _key)
	{
		return new HttpRequest("IGPStart", "stage_id", _stageId, "ticket", _ticket, "key", _key);
	}

	public HttpRequest IGPRaceEnd(int _stageId, float _distance, int _lapTime, string _key, int _carRankType)
	{
		return new HttpRequest("IGPRaceEnd", "stage_id", _stageId, "distance", _distance, "lap_time", _lapTime, "key", _key, "car_rank_type", _carRankType);
	}

	public HttpRequest RankList(int _rankType, int _kind, bool _top)
	{
		return new HttpRequest("RankList", "rank_type", _rankType, "kind", _kind, "top", _top);
	}
	#endregion

	#region Friends
	public HttpRequest FriendList(int _page)
	{
		return new HttpRequest("FriendList", "page", _page);
	}

	public HttpRequest FriendInfo(string _token)
	{
		return new HttpRequest("FriendInfo", "token", _token);
	}

	public HttpRequest FriendSearch(string _id)
	{
		return new HttpRequest("FriendSearch", "id", _id);
	}

	public HttpRequest FriendSearchV2(string _type, string _id)
	{
		return new HttpRequest("FriendSearchV2", "type", _type, "id", _id);
	}

	public HttpRequest FriendWait()
	{
		return new HttpRequest("FriendWait");
	}

	public HttpRequest FriendInvite(string _token)
	{
		return new HttpRequest("FriendInvite", "token", _token);
	}

	public HttpRequest FriendInviteConfirm(string _token, bool _accept)
	{
		return new HttpRequest("FriendInviteConfirm", "token", _token, "accept", _accept);
	}

	public HttpRequest FriendDelete(string _token)
	{
		return new HttpRequest("FriendDelete", "token", _token);
	}

	/// <summary>_ids: the player's Facebook friends, JSON array.</summary>
	public HttpRequest Facebook(string[] _ids)
	{
		return new HttpRequest("Facebook", "ids", _ids);
	}
	#endregion

	#region Events
	public HttpRequest EventADReward(string _type)
	{
		return new HttpRequest("EventADReward", "type", _type);
	}

	public HttpRequest EventMoreGameInfo()
	{
		return new HttpRequest("EventMoreGameInfo");
	}

	public HttpRequest EventMoreGame(int _gameId)
	{
		return new HttpRequest("EventMoreGame", "game_id", _gameId);
	}

	public HttpRequest EventItem(string _token, string _itemType, int _itemId, int _count)
	{
		return new HttpRequest("EventItem", "token", _token, "item_type", _itemType, "item_id", _itemId, "count", _count);
	}

	public HttpRequest EventCoupon(string _coupon)
	{
		return new HttpRequest("EventCoupon", "coupon", _coupon);
	}
	#endregion

	#region Multiplay
	public HttpRequest MultiInfo(string _data)
	{
		return new HttpRequest("MultiInfo", "data", _data);
	}

	/// <summary>Answers the room servers to connect to.</summary>
	public HttpRequest MultiJoin(string _data)
	{
		return new HttpRequest("MultiJoin", "data", _data);
	}

	public HttpRequest MutilRaceEnd(string _roomKey, int _seasonId, int _todaySeason, float _distance, int _flag)
	{
		return new HttpRequest("MutilRaceEnd", "room_key", _roomKey, "season_id", _seasonId, "today_season", _todaySeason, "distance", _distance, "flag", _flag);
	}
	#endregion
}
