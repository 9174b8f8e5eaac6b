// Part of the game server stand-in: campaign and limit races, potential-reward cards, World Grand Prix, multiplay, rankings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		const int LimitStage = 1;
		const int CampaignMode = 0, WgpMode = 2, MultiMode = 3, LimitMode = 4;

		/// <summary>The room server MultiJoin sends players to (none: MultiJoin answers an empty server list).</summary>
		public IPEndPoint RoomServer { get; set; }

		readonly Dictionary<string, List<(ulong uuid, int rank, int lapTime)>> m_MultiResults = new Dictionary<string, List<(ulong, int, int)>>();
		readonly HashSet<(string room, ulong uuid)> m_MultiPaid = new HashSet<(string, ulong)>();

		/// <summary>The room server reports a finished race here (rank from 1); MutilRaceEnd pays from it.</summary>
		public void MultiRaceResult(string _roomKey, IReadOnlyList<(ulong uuid, int rank, int lapTime)> _players)
		{
			lock (m_Lock)
				m_MultiResults[_roomKey ?? string.Empty] = _players.ToList();
		}

		/// <summary>The resource a mode's races take (RV3_ModeTable ERType).</summary>
		int ModeResource(int _mode)
		{
			Row row = m_Data.Find("RV3_ModeTable", "ID", _mode);
			return row == null ? Names.Battery : row.I("ERType");
		}

		#region Campaign and limit
		/// <summary>A stage record; the limit plays and recharges count per day.</summary>
		Stage StageOf(Account _account, int _stageId)
		{
			if (!_account.Stages.TryGetValue(_stageId, out Stage stage))
				_account.Stages[_stageId] = stage = new Stage();
			if (stage.PlayDate.Date != Now.Date)
				stage.PlayCount = 0;
			if (stage.BuyDate.Date != Now.Date)
				stage.BuyCount = 0;
			return stage;
		}

		/// <summary>RaceStart(stage_id, battery, ticket, token): the stage's EnterLevel, EnterBattery and, for a limit stage, a retry of the day.</summary>
		JsonObject RaceStart(Account _account)
		{
			int stageId = Int("stage_id");
			Row stage = m_Data.Find("RV3_CampaignModeTable", "StageID", stageId) ?? throw Fail(Err.ResourceCampaign);
			if (stage.I("EnterLevel") > _account.Level)
				throw Fail(Err.NotEnterLevel);
			bool limit = stage.I("CampaignModeType") == LimitStage;
			Stage record = limit ? StageOf(_account, stageId) : null;
			if (limit && record.PlayCount >= m_Data.Vip(VipLevel(_account)).I("VIPLimitRetryCount"))
				throw Fail(Err.NotEnoughLimitRetry);
			SpendBattery(_account, ModeResource(limit ? LimitMode : CampaignMode), stage.I("EnterBattery"));
			if (limit)
			{
				record.PlayCount++;
				record.PlayDate = Now;
			}
			_account.PendingStage = stageId;

			var json = new JsonObject();
			AddUser(json, _account);
			json["battery"] = BatteryJson(_account);
			if (limit)
				json["singlestage"] = StageJson(stageId, record);
			return json;
		}

		/// <summary>
		/// RaceEnd(stage_id, sub_record, lap_time, rank, mission_success, reward_box, distance): coins by rank (or the fail coins),
		/// the sub missions' coins, ClearRewardEXP, and the cards: a first clear gets ClearRewardFirstBaseBox of a first-clear
		/// item, a later clear the three potential-reward cards (ClearRewardRetryBaseBox of the retry items, the first one paid
		/// now), a picked reward box ClearRewardBonusBox of a stage item.
		/// </summary>
		JsonObject RaceEnd(Account _account)
		{
			int stageId = Int("stage_id");
			Row stage = m_Data.Find("RV3_CampaignModeTable", "StageID", stageId) ?? throw Fail(Err.ResourceCampaign);
			if (_account.PendingStage != stageId)
				throw Fail(Err.LogicError);
			_account.PendingStage = 0;
			bool success = Bool("mission_success"), limit = stage.I("CampaignModeType") == LimitStage;
			int rank = Int("rank"), lapTime = Int("lap_time");
			Stage record = StageOf(_account, stageId);
			bool firstClear = success && !record.Success;
			var rewards = new JsonArray();

			int coins = !success ? stage.I("ClearRewardCoinFail")
				: rank == 1 ? stage.I("ClearRewardCoinFirst") : rank == 2 ? stage.I("ClearRewardCoinSecond")
				: rank == 3 ? stage.I("ClearRewardCoinThird") : stage.I("ClearRewardCoinSuccess");
			Grant(_account, Names.Coin, 0, coins);
			rewards.Add(new JsonObject { ["rewardtype"] = "mainreward", ["key"] = "Coin", ["value"] = coins });

			Dictionary<string, int> subRecord = SubRecord();
			if (success)
			{
				for (int i = 1; i <= 2; ++i)
				{
					int type = stage.I("StageClearSubType" + i);
					string name = Names.Name(Names.StageClearSubType, type);
					if (type == 0 || !subRecord.TryGetValue(name, out int value) || value < stage.I("StageClearSubValue" + i))
						continue;
					int subCoins = stage.I("ClearRewardCoinSub" + i);
					Grant(_account, Names.Coin, 0, subCoins);
					rewards.Add(new JsonObject { ["rewardtype"] = "subreward", ["key"] = "Coin", ["value"] = subCoins, ["type"] = name });
				}
				AddExp(_account, stage.I("ClearRewardEXP"));
			}

			int[] firstItems = Icons(stage, "ClearRewardFirstIcon"), retryItems = Icons(stage, "ClearRewardRetryIcon");
			JsonObject lottery = null;
			if (firstClear && firstItems.Length > 0 && stage.I("ClearRewardFirstBaseBox") > 0)
				rewards.Add(ItemReward(_account, "rndItem", Pick(firstItems), stage.I("ClearRewardFirstBaseBox")));
			else if (success && !firstClear && retryItems.Length > 0 && stage.I("ClearRewardRetryBaseBox") > 0)
				lottery = NewLottery(_account, stageId, retryItems, stage.I("ClearRewardRetryBaseBox"));
			if (success && Bool("reward_box") && stage.I("ClearRewardBonusBox") > 0 && firstItems.Concat(retryItems).Any())
				rewards.Add(ItemReward(_account, "rndbox", Pick(firstItems.Concat(retryItems).ToArray()), stage.I("ClearRewardBonusBox")));

			int oldBest = record.BestTime;
			if (success)
			{
				record.Success = true;
				if (lapTime > 0 && (record.BestTime == 0 || lapTime < record.BestTime))
					record.BestTime = lapTime;
				if (rank > 0 && (record.Rank == 0 || rank < record.Rank))
					record.Rank = rank;
			}
			if (limit) _account.TotalRaceLimit++;
			else _account.TotalRaceCampaign++;
			_account.TotalRange += Math.Max(0, Real("distance"));
			Car car = _account.Cars.FirstOrDefault(c => c.JointId == _account.SelectCar);
			if (car != null)
				car.UseQty++;
			CountRace(_account, rank, success, stageId, subRecord.TryGetValue("NitroMaxUse", out int nitro) ? nitro : 0);

			var json = new JsonObject();
			AddUser(json, _account);
			AddWallet(json, _account);
			json["singlestage"] = StageJson(stageId, record);
			json["reward"] = rewards;
			json["race_best_time"] = new JsonObject { ["rank"] = rank, ["best_time"] = success ? record.BestTime : lapTime, ["old_best_time"] = oldBest };
			if (lottery != null)
				json["rndbox"] = lottery;
			return json;
		}

		/// <summary>sub_record: [{type: eStageClearSubType name, value}].</summary>
		Dictionary<string, int> SubRecord()
		{
			var values = new Dictionary<string, int>(StringComparer.Ordinal);
			if (JsonField("sub_record") is JsonArray array)
				foreach (JsonNode node in array)
					if (node is JsonObject o && o["type"] is JsonValue t && t.TryGetValue(out string type))
						values[Names.Name(Names.StageClearSubType, Names.Value(Names.StageClearSubType, type))] = o["value"] is JsonValue v && v.TryGetValue(out int n) ? n : 0;
			return values;
		}

		static int[] Icons(Row _stage, string _column)
		{
			return Enumerable.Range(1, 3).Select(i => _stage.I(_column + i)).Where(id => id != 0).ToArray();
		}

		int Pick(int[] _ids) { return _ids[m_Random.Next(_ids.Length)]; }

		JsonObject ItemReward(Account _account, string _rewardType, int _itemId, int _count)
		{
			Grant(_account, Names.Item, _itemId, _count);
			return new JsonObject { ["rewardtype"] = _rewardType, ["key"] = "Item", ["value"] = _count, ["id"] = _itemId };
		}

		JsonObject NewLottery(Account _account, int _stageId, int[] _items, int _count)
		{
			var lottery = new Lottery { Id = _account.NextLotteryId++, GroupNum = _stageId, Picks = 1 };
			for (int i = 0; i < 3; ++i)
			{
				lottery.ItemIds[i] = Pick(_items);
				lottery.Values[i] = _count;
			}
			Grant(_account, Names.Item, lottery.ItemIds[0], lottery.Values[0]);
			_account.Lottery = lottery;
			var json = new JsonObject { ["id"] = lottery.Id, ["groupNum"] = lottery.GroupNum };
			for (int i = 0; i < 3; ++i)
			{
				json["RewardType" + (i + 1)] = "Item";
				json["RewardID" + (i + 1)] = lottery.ItemIds[i];
				json["RewardValue" + (i + 1)] = lottery.Values[i];
			}
			return json;
		}

		/// <summary>ChoiceRndItem(id, group_num, first): the second card (first = 1, SecondLotteryCost gems) or the third (ThirdLotteryCost).</summary>
		JsonObject ChoiceRndItem(Account _account)
		{
			Lottery lottery = _account.Lottery;
			if (lottery == null || lottery.Id != Int("id") || lottery.Picks >= 3)
				throw Fail(Err.LogicError);
			bool second = Bool("first");
			if (second && lottery.Picks != 1)
				throw Fail(Err.LogicError);
			Pay(_account, Names.Gem, second ? m_Data.SecondLotteryCost : m_Data.ThirdLotteryCost);
			int card = lottery.Picks++;
			Grant(_account, Names.Item, lottery.ItemIds[card], lottery.Values[card]);
			if (lottery.Picks >= 3)
				_account.Lottery = null;
			return new JsonObject
			{
				["change_money"] = ChangeMoney(_account),
				["inventory_materials"] = MaterialsJson(_account),
				["rnditem"] = new JsonObject { ["RewardType"] = "Item", ["RewardID"] = lottery.ItemIds[card], ["RewardValue"] = lottery.Values[card] },
			};
		}
		#endregion

		#region World Grand Prix
		/// <summary>The WGP rows of a class take turns, TrackTime hours each, in TrackNum order.</summary>
		(Row row, long slot, DateTime end) WgpNow(int _rankType)
		{
			List<Row> rows = m_Data.Rows("RV3_WGPTable").Where(r => r.I("RankType") == _rankType).OrderBy(r => r.I("TrackNum")).ToList();
			if (rows.Count == 0)
				throw Fail(Err.LogicError);
			int hours = Math.Max(1, rows[0].I("TrackTime"));
			long slot = (long)Math.Floor((Now - DateTime.UnixEpoch).TotalHours / hours);
			return (rows[(int)(slot % rows.Count)], slot, DateTime.UnixEpoch.AddHours((slot + 1) * hours));
		}

		WgpDay WgpDayOf(Account _account, int _rankType, Row _row, long _slot)
		{
			WgpDay day = _account.WgpDays.FirstOrDefault(d => d.RankType == _rankType && d.Slot == _slot && d.RowId == _row.I("ID"));
			if (day == null)
				_account.WgpDays.Add(day = new WgpDay { RankType = _rankType, Slot = _slot, RowId = _row.I("ID") });
			return day;
		}

		Season SeasonOf(List<Season> _seasons, int _rankType, long _week)
		{
			Season season = _seasons.FirstOrDefault(s => s.RankType == _rankType && s.Week == _week);
			if (season == null)
				_seasons.Add(season = new Season { RankType = _rankType, Week = _week });
			return season;
		}

		/// <summary>The accounts with a time in a WGP period, fastest first.</summary>
		List<(Account account, WgpDay day)> WgpDayRanking(int _rankType, long _slot, int _rowId)
		{
			return m_Store.Accounts
				.SelectMany(a => a.WgpDays.Where(d => d.RankType == _rankType && d.Slot == _slot && d.RowId == _rowId && d.BestTime > 0).Select(d => (a, d)))
				.OrderBy(p => p.d.BestTime).ThenBy(p => p.a.Uuid).ToList();
		}

		List<(Account account, Season season)> SeasonRanking(Func<Account, List<Season>> _seasons, int _rankType, long _week)
		{
			return m_Store.Accounts
				.SelectMany(a => _seasons(a).Where(s => s.RankType == _rankType && s.Week == _week && (s.Points > 0 || s.Races > 0)).Select(s => (a, s)))
				.OrderByDescending(p => p.s.Points).ThenBy(p => p.a.Uuid).ToList();
		}

		int RankTypeOf(string _name)
		{
			int rankType = Names.Value(Names.CarRankType, _name);
			return rankType >= 1 && rankType <= 3 ? rankType : 1;
		}

		/// <summary>IGPInfo(type: eCarRankType name): the class's current track, the player's standing and a race key.</summary>
		JsonObject IgpInfo(Account _account)
		{
			int rankType = RankTypeOf(Str("type"));
			_account.WgpKey = Guid.NewGuid().ToString("N");
			JsonObject json = WgpJson(_account, rankType);
			json["key"] = _account.WgpKey;
			return json;
		}

		/// <summary>gpmode and igpinfo (GPMgr.Info.FromJsonObject).</summary>
		JsonObject WgpJson(Account _account, int _rankType)
		{
			var (row, slot, end) = WgpNow(_rankType);
			long week = Week(Now);
			WgpDay day = _account.WgpDays.FirstOrDefault(d => d.RankType == _rankType && d.Slot == slot && d.RowId == row.I("ID"));
			Season season = _account.WgpSeasons.FirstOrDefault(s => s.RankType == _rankType && s.Week == week);
			int todayRank = day == null || day.BestTime == 0 ? 0 : WgpDayRanking(_rankType, slot, row.I("ID")).FindIndex(p => p.account == _account) + 1;
			int seasonRank = season == null ? 0 : SeasonRanking(a => a.WgpSeasons, _rankType, week).FindIndex(p => p.account == _account) + 1;
			int best = day == null ? 0 : day.BestTime, points = season == null ? 0 : season.Points;
			return new JsonObject
			{
				["gpmode"] = new JsonObject
				{
					["today_rank"] = todayRank,
					["besttime"] = best,
					["seasonRank"] = seasonRank,
					["seasonPoint"] = points,
					["id"] = row.I("ID"),
					["trackID"] = row.I("TrackID"),
					["lab"] = row.I("Lab"),
					["maxTime"] = row.I("MaxTime"),
					["aICarGroupID"] = row.I("AICarGroupID"),
					["playCount"] = day == null ? 0 : day.Plays,
				},
				["igpinfo"] = new JsonObject
				{
					["seasion_rank"] = seasonRank,
					["current_p"] = points,
					["seasion_end_time"] = (int)(WeekEnd(week) - Now).TotalSeconds,
					["today_rank"] = todayRank,
					["besttime"] = best,
					["today_end_time"] = (int)(end - Now).TotalSeconds,
					["trackNum"] = row.I("TrackNum"),
					["track"] = row.I("TrackID"),
					["lap"] = row.I("Lab"),
					["seasonId"] = week,
				},
			};
		}

		/// <summary>IGPStart(stage_id, ticket, key): the race of the current WGP track takes one of the mode's resource (Ticket).</summary>
		JsonObject IgpStart(Account _account)
		{
			if (_account.WgpKey.Length == 0 || Str("key") != _account.WgpKey)
				throw Fail(Err.LogicError);
			Row row = m_Data.Find("RV3_WGPTable", "ID", Int("stage_id")) ?? throw Fail(Err.LogicError);
			if (WgpNow(row.I("RankType")).row.I("ID") != row.I("ID"))
				throw Fail(Err.LogicError);
			SpendBattery(_account, ModeResource(WgpMode), 1);
			_account.WgpPending = row.I("ID");
			var json = new JsonObject();
			AddUser(json, _account);
			json["battery"] = BatteryJson(_account);
			return json;
		}

		/// <summary>IGPRaceEnd(stage_id, distance, lap_time, key, car_rank_type): the day's best time and WGP_POINT_PER_RACE season points.</summary>
		JsonObject IgpRaceEnd(Account _account)
		{
			int rowId = Int("stage_id");
			if (Str("key") != _account.WgpKey || _account.WgpPending != rowId)
				throw Fail(Err.LogicError);
			_account.WgpPending = 0;
			Row row = m_Data.Find("RV3_WGPTable", "ID", rowId) ?? throw Fail(Err.LogicError);
			int rankType = row.I("RankType"), lapTime = Int("lap_time");
			var (current, slot, _) = WgpNow(rankType);
			if (current.I("ID") == rowId)
			{
				WgpDay day = WgpDayOf(_account, rankType, row, slot);
				day.Plays++;
				if (lapTime > 0 && (row.I("MaxTime") <= 0 || lapTime <= row.I("MaxTime")) && (day.BestTime == 0 || lapTime < day.BestTime))
					day.BestTime = lapTime;
			}
			Season season = SeasonOf(_account.WgpSeasons, rankType, Week(Now));
			season.Points += m_Data.WgpPointPerRace;
			season.Races++;
			_account.TotalRaceGP++;
			_account.TotalRange += Math.Max(0, Real("distance"));
			CountRace(_account, 0, true, 0, 0);
			_account.WgpKey = Guid.NewGuid().ToString("N");

			JsonObject json = WgpJson(_account, rankType);
			JsonObject gp = (JsonObject)json["gpmode"];
			json["igp_info"] = new JsonObject { ["rank"] = (int)gp["today_rank"], ["laptime"] = (int)gp["besttime"] };
			json["playrank"] = new JsonArray(WgpDayRanking(rankType, slot, rowId).Take(10).Select((p, i) => (JsonNode)new JsonObject
			{
				["rank"] = i + 1,
				["pic_url"] = p.account.PicUrl,
				["uuid"] = p.account.Uuid,
				["nickname"] = p.account.Nickname,
				["country"] = p.account.Country,
				["laptime"] = p.day.BestTime,
				["level"] = p.account.Level,
			}).ToArray());
			json["key"] = _account.WgpKey;
			return json;
		}

		/// <summary>
		/// Finished WGP periods pay by daily rank (RaceDayType 0: WGPPoint and mailed rewards), finished weeks by season rank
		/// (RaceDayType 1). Every account's finished periods are settled first, so the season points are complete.
		/// </summary>
		void SettleWgp(Account _account)
		{
			foreach (Account account in m_Store.Accounts)
				SettleWgpDays(account);

			long week = Week(Now);
			foreach (Season season in _account.WgpSeasons.Where(s => !s.Settled && s.Week < week).ToList())
			{
				season.Settled = true;
				int rank = SeasonRanking(a => a.WgpSeasons, season.RankType, season.Week).FindIndex(p => p.account == _account) + 1;
				Row reward = rank > 0 ? WgpReward(season.RankType, 1, rank) : null;
				if (reward != null)
					MailRewards(_account, 1, "20210", "20210", reward);
			}
			_account.WgpSeasons.RemoveAll(s => s.Settled && s.Week < week - 4);
		}

		void SettleWgpDays(Account _account)
		{
			foreach (WgpDay day in _account.WgpDays.Where(d => !d.Settled).ToList())
			{
				var (_, slot, _) = WgpNow(day.RankType);
				if (day.Slot >= slot)
					continue;
				day.Settled = true;
				if (day.BestTime == 0)
					continue;
				int rank = WgpDayRanking(day.RankType, day.Slot, day.RowId).FindIndex(p => p.account == _account) + 1;
				_account.WgpBest[day.RankType] = _account.WgpBest[day.RankType] == 0 ? rank : Math.Min(_account.WgpBest[day.RankType], rank);
				if (rank == 1) _account.WgpFirst[day.RankType]++;
				if (rank == 2) _account.WgpSecond[day.RankType]++;
				Row reward = WgpReward(day.RankType, 0, rank);
				if (reward == null)
					continue;
				Row row = m_Data.Find("RV3_WGPTable", "ID", day.RowId);
				int hours = Math.Max(1, row?.I("TrackTime") ?? 24);
				SeasonOf(_account.WgpSeasons, day.RankType, Week(DateTime.UnixEpoch.AddHours(day.Slot * hours))).Points += reward.I("WGPPoint");
				MailRewards(_account, 1, "20074", (row?.I("TrackStringID") ?? 20074).ToString(), reward);
			}
			_account.WgpDays.RemoveAll(d => d.Settled && d.Slot < WgpSlotLimit(d.RankType));
		}

		long WgpSlotLimit(int _rankType)
		{
			var (row, slot, _) = WgpNow(_rankType);
			return slot - 14 * 24 / Math.Max(1, row.I("TrackTime"));
		}

		Row WgpReward(int _rankType, int _dayType, int _rank)
		{
			return m_Data.Rows("RV3_WGPRewardTable").FirstOrDefault(r => r.I("RankType") == _rankType && r.I("RaceDayType") == _dayType && r.I("RankStart") <= _rank && _rank <= r.I("RankEnd"));
		}

		void MailRewards(Account _account, int _mailType, string _title, string _message, Row _reward)
		{
			for (int i = 1; i <= 3; ++i)
				if (_reward.I("RewardType" + i) != 0 && _reward.I("RewardValue" + i) > 0)
					SendMail(_account, _mailType, _title, _message, _reward.I("RewardType" + i), _reward.I("RewardIndex" + i), _reward.I("RewardValue" + i));
		}
		#endregion

		#region Multiplay
		Season CurrentMultiSeason(Account _account)
		{
			Season season = SeasonOf(_account.MultiSeasons, 0, Week(Now));
			if (season.Today != Now.Date)
			{
				season.Today = Now.Date;
				season.TodayBp = season.TodayLp = 0;
			}
			return season;
		}

		/// <summary>The day's multiplay track: RV3_TrackTable rows in turn, one a day; laps from its WGP row.</summary>
		(int track, int lap) MultiTrack()
		{
			var tracks = m_Data.Rows("RV3_TrackTable");
			if (tracks.Count == 0)
				return (0, 0);
			int track = tracks[(int)((long)(Now - DateTime.UnixEpoch).TotalDays % tracks.Count)].I("ID");
			Row wgp = m_Data.Rows("RV3_WGPTable").FirstOrDefault(r => r.I("TrackID") == track);
			return (track, wgp == null ? 3 : wgp.I("Lab"));
		}

		JsonObject MultiInfo(Account _account)
		{
			Season season = CurrentMultiSeason(_account);
			long week = Week(Now);
			var (track, lap) = MultiTrack();
			return new JsonObject
			{
				["muiltinfo"] = new JsonObject
				{
					["multi_current_bp"] = season.Bp,
					["multi_current_lp"] = season.Points,
					["multi_my_pos"] = SeasonRanking(a => a.MultiSeasons, 0, week).FindIndex(p => p.account == _account) + 1,
					["multi_race_count"] = season.Races,
					["multi_today_bp"] = season.TodayBp,
					["multi_today_lp"] = season.TodayLp,
					["multi_today_SeasonNum"] = (int)(Now.Date - WeekEnd(week - 1)).TotalDays + 1,
					["multi_today_end_time"] = (int)(Now.Date.AddDays(1) - Now).TotalSeconds,
					["multi_seasion_end_time"] = (int)(WeekEnd(week) - Now).TotalSeconds,
					["track"] = track,
					["lap"] = lap,
					["multi_seasonId"] = week,
				},
			};
		}

		/// <summary>MultiJoin(data): the room servers; a match takes one of the mode's resource (Token).</summary>
		JsonObject MultiJoin(Account _account)
		{
			var servers = new JsonArray();
			if (RoomServer != null)
			{
				SpendBattery(_account, ModeResource(MultiMode), 1);
				servers.Add(new JsonObject { ["ip"] = RoomServer.Address.ToString(), ["port"] = RoomServer.Port });
			}
			return new JsonObject { ["serverlist"] = servers, ["battery"] = BatteryJson(_account) };
		}

		/// <summary>
		/// MutilRaceEnd(room_key, season_id, today_season, distance, flag): pays the room's result (MultiRaceResult): BP and LP of
		/// WGP_POINT_PER_RACE x the players beaten plus one; LP milestones (RV3_MultiplayLPRewardTable) arrive as mail.
		/// </summary>
		JsonObject MultiRaceEnd(Account _account)
		{
			if (!m_MultiResults.TryGetValue(Str("room_key"), out var players) || !players.Any(p => p.uuid == _account.Uuid) || !m_MultiPaid.Add((Str("room_key"), _account.Uuid)))
				throw Fail(Err.LogicError);
			var me = players.First(p => p.uuid == _account.Uuid);
			int points = m_Data.WgpPointPerRace * Math.Max(1, players.Count - me.rank + 1);
			Season season = CurrentMultiSeason(_account);
			int oldBest = season.BestTime;
			season.Races++;
			season.Bp += points;
			season.TodayBp += points;
			season.TodayLp += points;
			Grant(_account, Names.BP, 0, points);
			Grant(_account, Names.LP, 0, points);
			if (me.lapTime > 0 && (season.BestTime == 0 || me.lapTime < season.BestTime))
				season.BestTime = me.lapTime;
			List<Row> milestones = m_Data.Rows("RV3_MultiplayLPRewardTable").OrderBy(r => r.F("LPValue")).ToList();
			while (season.LpRewarded < milestones.Count && milestones[season.LpRewarded].F("LPValue") <= season.Points)
			{
				Row row = milestones[season.LpRewarded++];
				SendMail(_account, 1, "20131", "20131", row.I("LPRewardType"), row.I("LPRewardIndex"), row.I("LPRewardValue"));
			}
			_account.TotalRange += Math.Max(0, Real("distance"));
			CountRace(_account, me.rank, true, 0, 0);

			return new JsonObject
			{
				["race_best_time"] = new JsonObject { ["rank"] = me.rank, ["best_time"] = me.lapTime, ["old_best_time"] = oldBest },
				["reward"] = new JsonArray(
					new JsonObject { ["key"] = Names.Name(Names.RewardType, Names.BP), ["value"] = points },
					new JsonObject { ["key"] = Names.Name(Names.RewardType, Names.LP), ["value"] = points }),
				["race_player"] = new JsonArray(players.OrderBy(p => p.rank).Select(p =>
				{
					Account player = ByUuid(p.uuid);
					return (JsonNode)new JsonObject
					{
						["rank"] = p.rank,
						["emblem"] = 0,
						["emblem_bg"] = 0,
						["uuid"] = p.uuid,
						["nickname"] = player?.Nickname ?? string.Empty,
						["country"] = player?.Country ?? string.Empty,
						["laptime"] = p.lapTime,
					};
				}).ToArray()),
				["change_money"] = ChangeMoney(_account),
			};
		}

		/// <summary>Finished multiplay weeks pay by LP rank (RV3_MultiplayRankRewardTable), as mail.</summary>
		void SettleMulti(Account _account)
		{
			long week = Week(Now);
			foreach (Season season in _account.MultiSeasons.Where(s => !s.Settled && s.Week < week).ToList())
			{
				season.Settled = true;
				int rank = SeasonRanking(a => a.MultiSeasons, 0, season.Week).FindIndex(p => p.account == _account) + 1;
				Row reward = rank <= 0 ? null : m_Data.Rows("RV3_MultiplayRankRewardTable").FirstOrDefault(r => r.I("RankStart") <= rank && rank <= r.I("RankEnd"));
				if (reward != null)
					SendMail(_account, 1, "20210", "20210", reward.I("RankRewardType"), reward.I("RankRewardindex"), reward.I("RankRewardValue"));
			}
			_account.MultiSeasons.RemoveAll(s => s.Settled && s.Week < week - 4);
		}
		#endregion

		#region Rankings
		/// <summary>RankList(rank_type: 1 today, 2 season, 3 best; kind: 1 B, 2 C, 3 D class, 4 multiplay; top): the top 100.</summary>
		JsonObject RankList(Account _account)
		{
			int rankType = Int("rank_type"), kind = Int("kind");
			var list = new List<(Account account, int score, int races)>();
			if (kind == 4)
				list = SeasonRanking(a => a.MultiSeasons, 0, Week(Now)).Select(p => (p.account, p.season.Points, p.season.Races)).ToList();
			else
			{
				int carRank = kind == 1 ? 3 : kind == 2 ? 2 : 1;
				var (row, slot, _) = WgpNow(carRank);
				if (rankType == 2)
					list = SeasonRanking(a => a.WgpSeasons, carRank, Week(Now)).Select(p => (p.account, p.season.Points, p.season.Races)).ToList();
				else if (rankType == 3)
					list = m_Store.Accounts
						.Select(a => (a, days: a.WgpDays.Where(d => d.RankType == carRank && d.RowId == row.I("ID") && d.BestTime > 0).ToList()))
						.Where(p => p.days.Count > 0)
						.Select(p => (p.a, p.days.Min(d => d.BestTime), p.days.Sum(d => d.Plays)))
						.OrderBy(p => p.Item2).ThenBy(p => p.a.Uuid).ToList();
				else
					list = WgpDayRanking(carRank, slot, row.I("ID")).Select(p => (p.account, p.day.BestTime, p.day.Plays)).ToList();
			}
			return new JsonObject
			{
				["wgp_rank"] = new JsonArray(list.Take(100).Select((p, i) => (JsonNode)new JsonObject
				{
					["uuid"] = p.account.Uuid,
					["rank"] = i + 1,
					["pic_url"] = p.account.PicUrl,
					["nickname"] = p.account.Nickname,
					["country"] = p.account.Country,
					["level"] = p.account.Level,
					["score"] = p.score,
					["carId"] = p.account.SelectCar,
					["race_count"] = p.races,
				}).ToArray()),
			};
		}
		#endregion
	}
}
