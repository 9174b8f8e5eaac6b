// Part of the game server stand-in: friends between the accounts it keeps (lists, search, invitations, Facebook friends).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		/// <summary>A player as User.Data.Friend reads it; token is the account's public id, id its Facebook id when bound.</summary>
		JsonObject FriendJson(Account _account)
		{
			var json = new JsonObject
			{
				["token"] = _account.Token,
				["username"] = _account.Nickname,
				["country"] = _account.Country,
				["level"] = _account.Level,
				["exp"] = _account.Exp,
				["vip_level"] = VipLevel(_account),
				["lastlogin"] = Date(_account.LastLogin),
				["pic_url"] = _account.PicUrl,
				["laststage"] = LastStage(_account),
				["id"] = _account.Logins.TryGetValue("facebook", out string facebook) ? facebook : _account.Token,
			};
			AddWgpCounts(json, _account);
			return json;
		}

		/// <summary>The furthest campaign stage cleared (0: none).</summary>
		int LastStage(Account _account)
		{
			return _account.Stages.Where(s => s.Value.Success)
				.Select(s => m_Data.Find("RV3_CampaignModeTable", "StageID", s.Key))
				.Where(r => r != null && r.I("CampaignModeType") != LimitStage && r.I("ChapterNum") > 0)
				.OrderBy(r => r.I("ChapterNum")).ThenBy(r => r.I("StageNum"))
				.Select(r => r.I("StageID")).LastOrDefault();
		}

		JsonArray FriendArray(IEnumerable<Account> _accounts)
		{
			return new JsonArray(_accounts.Select(a => (JsonNode)FriendJson(a)).ToArray());
		}

		IEnumerable<Account> Accounts(IEnumerable<ulong> _uuids) { return _uuids.Select(ByUuid).Where(a => a != null); }

		/// <summary>The accounts whose invitation waits for this account's answer.</summary>
		IEnumerable<Account> Waiting(Account _account) { return m_Store.Accounts.Where(a => a.Invited.Contains(_account.Uuid)); }

		Account Other(Account _account, string _token)
		{
			Account other = ByToken(_token);
			if (other == null || other == _account)
				throw Fail(Err.UserNotFound);
			return other;
		}

		/// <summary>FriendList(page): friends, the invitations sent, the invitations waiting.</summary>
		JsonObject FriendList(Account _account)
		{
			return new JsonObject
			{
				["friend"] = FriendArray(Accounts(_account.Friends)),
				["invite_friend"] = FriendArray(Accounts(_account.Invited)),
				["wait_invate_friend"] = FriendArray(Waiting(_account)),
			};
		}

		/// <summary>FriendInfo(token): the player's stage records and cars.</summary>
		JsonObject FriendInfo(Account _account)
		{
			Account other = Other(_account, Str("token"));
			return new JsonObject
			{
				["singlestage"] = new JsonArray(other.Stages.Select(s => (JsonNode)StageJson(s.Key, s.Value)).ToArray()),
				["inventory_cars_parts"] = CarsJson(other.Cars),
			};
		}

		/// <summary>FriendSearch(id) / FriendSearchV2(type, id): a player by log-in id of the type (any type for V1) or nickname.</summary>
		JsonObject FriendSearch(Account _account, string _pid)
		{
			string id = Str("id").Trim();
			Account found = m_Store.Accounts.FirstOrDefault(a => a != _account && id.Length > 0 && a.Logins.Any(l => (_pid == null || l.Key == _pid) && l.Value == id))
				?? m_Store.Accounts.FirstOrDefault(a => a != _account && id.Length > 0 && string.Equals(a.Nickname, id, StringComparison.OrdinalIgnoreCase))
				?? throw Fail(Err.SearchNotFound);
			if (_account.Friends.Contains(found.Uuid))
				throw Fail(Err.AlreadyFriend);
			return new JsonObject { ["invite"] = FriendJson(found) };
		}

		/// <summary>FriendInvite(token): an invitation, or friendship at once when that player invited this one.</summary>
		JsonObject FriendInvite(Account _account)
		{
			Account other = Other(_account, Str("token"));
			if (_account.Friends.Contains(other.Uuid))
				throw Fail(Err.AlreadyFriend);
			if (_account.Invited.Contains(other.Uuid))
				throw Fail(Err.AlreadyInvite);
			if (other.Invited.Remove(_account.Uuid))
				MakeFriends(_account, other);
			else
				_account.Invited.Add(other.Uuid);
			return new JsonObject();
		}

		/// <summary>FriendInviteConfirm(token, accept): answers one waiting invitation, or all of them with an empty token.</summary>
		JsonObject FriendInviteConfirm(Account _account)
		{
			string token = Str("token");
			List<Account> inviters = token.Length == 0 ? Waiting(_account).ToList() : new List<Account> { Other(_account, token) };
			if (inviters.Any(a => !a.Invited.Contains(_account.Uuid)))
				throw Fail(Err.UserNotFound);
			foreach (Account inviter in inviters)
			{
				inviter.Invited.Remove(_account.Uuid);
				if (Bool("accept"))
					MakeFriends(_account, inviter);
			}
			return FriendList(_account);
		}

		static void MakeFriends(Account _a, Account _b)
		{
			if (!_a.Friends.Contains(_b.Uuid)) _a.Friends.Add(_b.Uuid);
			if (!_b.Friends.Contains(_a.Uuid)) _b.Friends.Add(_a.Uuid);
			_a.Invited.Remove(_b.Uuid);
			_b.Invited.Remove(_a.Uuid);
		}

		JsonObject FriendDelete(Account _account)
		{
			Account other = Other(_account, Str("token"));
			if (!_account.Friends.Remove(other.Uuid) && !_account.Invited.Remove(other.Uuid))
				throw Fail(Err.UserNotFound);
			other.Friends.Remove(_account.Uuid);
			return new JsonObject();
		}

		/// <summary>Facebook(ids): the players bound to these Facebook ids.</summary>
		JsonObject FacebookFriends(Account _account)
		{
			var ids = new HashSet<string>(JsonField("ids") is JsonArray array ? array.Select(n => n is JsonValue v && v.TryGetValue(out string s) ? s : null).Where(s => s != null) : Enumerable.Empty<string>());
			return new JsonObject
			{
				["facebook"] = FriendArray(m_Store.Accounts.Where(a => a != _account && a.Logins.TryGetValue("facebook", out string id) && ids.Contains(id))),
			};
		}
	}
}
