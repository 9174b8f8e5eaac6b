// Part of the game server stand-in: log-in, account creation, the full user data (Userinfo) and profile requests.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		#region Log-in
		/// <summary>Connect(id, pid, pw, device_id): the account bound to (pid, id), or NEW_USER.</summary>
		JsonObject Connect()
		{
			string pid = Str("pid"), id = Str("id");
			Account account = ByLogin(pid, id) ?? throw Fail(Err.NewUser);
			if (pid == "dorsaren" && account.Password != Str("pw"))
				throw Fail(Err.PasswordFail);
			var json = new JsonObject
			{
				["accesstoken"] = OpenSession(account),
				["pid"] = pid,
				["firstaccount"] = account.FirstPid,
			};
			foreach (var login in account.Logins)
				json[login.Key] = login.Value;
			return json;
		}

		JsonObject GuestId()
		{
			string id;
			do id = "G" + Guid.NewGuid().ToString("N").Substring(0, 16);
			while (ByLogin("guest", id) != null);
			return new JsonObject { ["guest_id"] = id };
		}

		/// <summary>CreateUser(id, pw, pid, data{nickname, country, facebookemail}).</summary>
		JsonObject CreateUser()
		{
			string pid = Str("pid"), id = Str("id");
			if (pid.Length == 0 || id.Length == 0)
				throw Fail(Err.HttpError);
			if (ByLogin(pid, id) != null)
				throw Fail(pid == "facebook" ? Err.AlreadyFacebookUser : pid == "dorsaren" ? Err.AlreadyDorsarenUser : Err.LogicError);
			JsonObject data = JsonField("data") as JsonObject;
			Account account = NewAccount(pid, id, Str("pw"), Text(data, "nickname"), Text(data, "country"));
			RegisterBonus(account);
			return new JsonObject { ["accesstoken"] = OpenSession(account) };
		}

		static string Text(JsonObject _json, string _key)
		{
			return _json != null && _json[_key] is JsonValue v && v.TryGetValue(out string s) ? s : string.Empty;
		}
		#endregion

		#region User data
		/// <summary>Userinfo(ver, pic_url): the whole record as User.Data.LoadFromJson reads it; the day's first call takes the attendance.</summary>
		JsonObject Userinfo(Account _account)
		{
			if (Str("pic_url").Length > 0)
				_account.PicUrl = Str("pic_url");
			_account.Ver++;

			var json = new JsonObject();
			JsonObject attendance = Attendance(_account);
			AddUser(json, _account);
			json["battery"] = BatteryJson(_account);
			json["total_race"] = new JsonObject { ["range"] = (int)_account.TotalRange };
			json["message"] = new JsonObject
			{
				["news"] = _account.Mails.Count(m => m.Type != 3),
				["personal"] = _account.Mails.Count(m => m.Type == 3),
			};
			int daily = DailyRows().Count(r => MissionReward(_account, 0, r) == 1);
			int events = m_Data.Rows("RV3_EventChallangeTable").Count(r => MissionReward(_account, 1, r) == 1);
			json["dailyreward"] = daily;
			json["dailychallenge"] = new JsonObject { ["challenge"] = daily, ["event"] = events };
			json["free_gacha"] = FreeGachaJson(_account);
			json["ad"] = AdJson(_account);
			if (attendance != null)
				json["attendance"] = attendance;
			json["inventory_materials"] = MaterialsJson(_account);
			json["inventory_cars_parts"] = CarsJson(_account.Cars);
			json["singlestage"] = new JsonArray(_account.Stages.Select(s => (JsonNode)StageJson(s.Key, s.Value)).ToArray());
			json["item"] = new JsonArray(_account.ItemLevels.Select((level, i) => (JsonNode)new JsonObject { ["id"] = i, ["level"] = level }).ToArray());
			return json;
		}

		/// <summary>The day's attendance (RV3_AttendanceTable, doubled from the row's VIP level): paid once a day, null after.</summary>
		JsonObject Attendance(Account _account)
		{
			var rows = m_Data.Rows("RV3_AttendanceTable");
			if (_account.AttendanceDay == Now.Date || rows.Count == 0)
				return null;
			_account.AttendanceDay = Now.Date;
			_account.AttendanceDays++;
			Row row = rows[(_account.AttendanceDays - 1) % rows.Count];
			int value = (int)row.F("RewardValue");
			int doubleLevel = row.I("VIPDoubleLevel");
			if (doubleLevel > 0 && VipLevel(_account) >= doubleLevel)
				value *= 2;
			int type = row.I("RewardType");
			Grant(_account, type == 1 ? Names.Gem : Names.Coin, 0, value);
			return new JsonObject
			{
				["key"] = _account.AttendanceDays,
				["rewordType"] = Names.Name(Names.AttendanceRewardType, type),
				["rewardIndex"] = row.I("RewardIndex"),
				["rewardValue"] = value,
			};
		}

		JsonObject RegisterGcm(Account _account)
		{
			_account.GcmId = Str("reg_id");
			return new JsonObject();
		}
		#endregion

		#region Profile
		/// <summary>PlatformBind(pid, isnew, id, pw, data{nickname, country}): adds a Facebook or Dorsaren log-in to the account.</summary>
		JsonObject PlatformBind(Account _account)
		{
			string pid = Str("pid"), id = Str("id");
			int taken = pid == "facebook" ? Err.AlreadyFacebookUser : Err.AlreadyDorsarenUser;
			if (pid.Length == 0 || id.Length == 0)
				throw Fail(Err.HttpError);
			Account other = ByLogin(pid, id);
			if (other != null && other != _account)
				throw Fail(taken);
			if (_account.Logins.TryGetValue(pid, out string bound) && bound != id)
				throw Fail(taken);

			_account.Logins[pid] = id;
			if (pid == "dorsaren")
				_account.Password = Str("pw");
			JsonObject data = JsonField("data") as JsonObject;
			if (Int("isnew") == 1)
			{
				if (Text(data, "nickname").Length > 0)
					_account.Nickname = Text(data, "nickname");
				if (Text(data, "country").Length > 0)
					_account.Country = Text(data, "country");
			}
			RegisterBonus(_account);
			return new JsonObject
			{
				["account"] = new JsonObject
				{
					["pid"] = pid,
					["id"] = id,
					["country"] = _account.Country,
					["nickname"] = _account.Nickname,
					["pwd"] = _account.Password,
				},
				["change_money"] = ChangeMoney(_account),
			};
		}

		/// <summary>NickChange(nickname): refused when empty or holding a RV3_FilterLanguage word.</summary>
		JsonObject NickChange(Account _account)
		{
			string nickname = Str("nickname").Trim();
			if (nickname.Length == 0 || m_Data.Rows("RV3_FilterLanguage").Any(r => r.S("FilterLanguage").Length > 0 && nickname.Contains(r.S("FilterLanguage"), StringComparison.OrdinalIgnoreCase)))
				throw Fail(Err.LogicError);
			_account.Nickname = nickname;
			return new JsonObject { ["nickanem"] = nickname, ["nickname"] = nickname };
		}
		#endregion
	}
}
