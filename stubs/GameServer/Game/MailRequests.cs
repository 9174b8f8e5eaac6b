// Part of the game server stand-in: the mailbox, daily missions and event challenges.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		#region Mail
		JsonObject MsgCheck(Account _account)
		{
			return new JsonObject { ["msgcount"] = _account.Mails.Count };
		}

		JsonObject MsgList(Account _account)
		{
			var messages = new JsonArray();
			foreach (Mail mail in _account.Mails)
				messages.Add(new JsonObject
				{
					["index"] = mail.Index,
					["type"] = mail.Type,
					["title"] = mail.Title,
					["msg"] = mail.Message,
					["item_type"] = Names.Name(Names.RewardType, mail.RewardType),
					["item_Id"] = mail.ItemId,
					["qty"] = mail.Qty,
					["date"] = Date(mail.Expire),
				});
			return new JsonObject { ["messages"] = messages };
		}

		/// <summary>MsgRead(index): takes one mail's reward, or with index 0 every mail but the VIP cards (those are drawn by Gacha).</summary>
		JsonObject MsgRead(Account _account)
		{
			int index = Int("index");
			List<Mail> mails;
			if (index == 0)
				mails = _account.Mails.Where(m => !IsVipCard(m.RewardType)).ToList();
			else
			{
				Mail mail = _account.Mails.FirstOrDefault(m => m.Index == index);
				if (mail == null || IsVipCard(mail.RewardType))
					throw Fail(Err.LogicError);
				mails = new List<Mail> { mail };
			}
			var read = new JsonArray();
			foreach (Mail mail in mails)
			{
				_account.Mails.Remove(mail);
				Grant(_account, mail.RewardType, mail.ItemId, mail.Qty);
				read.Add(new JsonObject { ["index"] = mail.Index });
			}
			var json = new JsonObject { ["message_read"] = read };
			AddWallet(json, _account);
			return json;
		}

		static bool IsVipCard(int _rewardType) { return _rewardType >= Names.VipCard1 && _rewardType <= Names.VipCard3; }
		#endregion

		#region Missions
		// What a General daily mission counts, by its text (DCText of Data/Modes.sql: 15032 win races, 15034 finish
		// races, 15036 use nitro); other texts count finished races. Monthly missions are done while the pass lasts.
		const int CountFinish = 0, CountWin = 1, CountNitro = 2;
		static readonly Dictionary<int, int> s_MissionCounts = new Dictionary<int, int> { { 15032, CountWin }, { 15034, CountFinish }, { 15036, CountNitro } };
		const int MonthlyMission = 1;

		IReadOnlyList<Row> DailyRows() { return m_Data.Rows("RV3_DailyChallangeTable"); }

		Mission MissionOf(Account _account, int _kind, int _id)
		{
			Dictionary<int, Mission> missions = _kind == 0 ? _account.Daily : _account.Events;
			if (!missions.TryGetValue(_id, out Mission mission))
				missions[_id] = mission = new Mission();
			return mission;
		}

		int MissionQty(Account _account, int _kind, Row _row)
		{
			if (_kind == 0 && _row.I("DCType") == MonthlyMission)
				return _account.MonthlyEnd > Now ? _row.I("DCCount") : 0;
			return MissionOf(_account, _kind, _row.I("ID")).Qty;
		}

		/// <summary>MissionInfo.eCompleteType: 0 in progress, 1 reward ready, 2 reward taken.</summary>
		int MissionReward(Account _account, int _kind, Row _row)
		{
			if (MissionOf(_account, _kind, _row.I("ID")).Taken)
				return 2;
			return MissionQty(_account, _kind, _row) >= _row.I(_kind == 0 ? "DCCount" : "ECCount") ? 1 : 0;
		}

		JsonObject DailyMission(Account _account)
		{
			return new JsonObject
			{
				["daily_mission_list"] = MissionArray(_account, 0, DailyRows()),
				["daily_challange"] = MissionArray(_account, 1, m_Data.Rows("RV3_EventChallangeTable")),
			};
		}

		JsonArray MissionArray(Account _account, int _kind, IReadOnlyList<Row> _rows)
		{
			return new JsonArray(_rows.Select(r => (JsonNode)new JsonObject
			{
				["id"] = r.I("ID"),
				["reward"] = MissionReward(_account, _kind, r),
				["qty"] = MissionQty(_account, _kind, r),
			}).ToArray());
		}

		/// <summary>Daily_reward(id, kind): pays a finished mission (kind 0 daily, 1 event); id 0 pays every finished one of the kind.</summary>
		JsonObject DailyReward(Account _account)
		{
			int id = Int("id"), kind = Int("kind") == 0 ? 0 : 1;
			IReadOnlyList<Row> rows = kind == 0 ? DailyRows() : m_Data.Rows("RV3_EventChallangeTable");
			List<Row> ready = rows.Where(r => (id == 0 || r.I("ID") == id) && MissionReward(_account, kind, r) == 1).ToList();
			if (id != 0 && ready.Count == 0)
				throw Fail(Err.LogicError);
			foreach (Row row in ready)
			{
				MissionOf(_account, kind, row.I("ID")).Taken = true;
				for (int i = 1; i <= 2; ++i)
					Grant(_account, row.I("RewardType" + i), row.I("RewardItemID" + i), row.I("RewardCount" + i));
			}
			var json = new JsonObject();
			AddWallet(json, _account);
			if (id == 0)
				json["total_count"] = ready.Count;
			else
				json["dailly_mission"] = new JsonObject { ["type"] = id, ["kind"] = kind };
			return json;
		}

		/// <summary>Counts a finished race for the missions; the ones it finishes go out as daily_mission news.</summary>
		void CountRace(Account _account, int _rank, bool _success, int _stageId, int _nitro)
		{
			foreach (Row row in DailyRows().Where(r => r.I("DCType") != MonthlyMission))
			{
				int count = s_MissionCounts.TryGetValue(row.I("DCText"), out int c) ? c : CountFinish;
				int add = count == CountWin ? (_rank == 1 ? 1 : 0) : count == CountNitro ? _nitro : 1;
				AddMission(_account, 0, row, add);
			}
			foreach (Row row in m_Data.Rows("RV3_EventChallangeTable"))
			{
				int stage = row.I("StageID");
				AddMission(_account, 1, row, stage == 0 ? 1 : (_success && stage == _stageId ? 1 : 0));
			}
		}

		void AddMission(Account _account, int _kind, Row _row, int _add)
		{
			if (_add <= 0)
				return;
			int before = MissionReward(_account, _kind, _row);
			MissionOf(_account, _kind, _row.I("ID")).Qty += _add;
			if (before == 0 && MissionReward(_account, _kind, _row) == 1)
				m_News.Add(new JsonObject { ["type"] = _row.I("ID"), ["reward"] = 1, ["kind"] = _kind, ["flag"] = 0 });
		}
		#endregion
	}
}
