// Part of the game server stand-in: the rules on an account record and the answer parts several requests share.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		#region New account
		Account NewAccount(string _pid, string _id, string _password, string _nickname, string _country)
		{
			var account = new Account
			{
				Uuid = m_Store.NextUuid++,
				Token = Guid.NewGuid().ToString("N"),
				FirstPid = _pid,
				Password = _password ?? string.Empty,
				Nickname = _nickname ?? string.Empty,
				Country = _country ?? string.Empty,
				MissionDay = Now.Date,
			};
			account.Logins[_pid] = _id;
			Row joint = m_Data.Rows("RV3_CarJointTable").FirstOrDefault() ?? throw Fail(Err.ResourceCarJoint);
			Car car = NewCar(account, joint);
			account.SelectCar = car.JointId;
			if (m_Data.NewAccountItemSet > 0)
				GrantItemSet(account, m_Data.NewAccountItemSet);
			for (int type = Names.Battery; type <= Names.Token; ++type)
				account.Batteries[type] = new Battery { Count = MaxBattery(account, type), Tick = Now };
			foreach (Row gift in m_Data.Rows("RV3_GiftTable").Where(r => r.S("Code").Length == 0))
				SendGift(account, gift);
			m_Store.Accounts.Add(account);
			return account;
		}

		Car NewCar(Account _account, Row _joint)
		{
			var car = new Car
			{
				Index = _account.NextCarIndex++,
				JointId = _joint.I("ID"),
				OperationLevel = _joint.I("OperationLV"),
				ControlLevel = _joint.I("ControlLV"),
				TireLevel = _joint.I("TireLV"),
				UpgradeLevel = _joint.I("UpgradeLV"),
			};
			_account.Cars.Add(car);
			return car;
		}

		/// <summary>AccountCreateBonus gems, once, when the account first gets a Facebook or Dorsaren login.</summary>
		void RegisterBonus(Account _account)
		{
			if (_account.RegisterBonus || !(_account.Logins.ContainsKey("facebook") || _account.Logins.ContainsKey("dorsaren")))
				return;
			_account.RegisterBonus = true;
			_account.Gem += m_Data.AccountCreateBonus;
		}
		#endregion

		#region Day changes
		/// <summary>Before each request: recharge, new day (missions, shops), expired mail, finished WGP and multiplay periods.</summary>
		void Refresh(Account _account)
		{
			for (int type = Names.Battery; type <= Names.Token; ++type)
				Recharge(_account, type);
			if (_account.MissionDay != Now.Date)
			{
				_account.MissionDay = Now.Date;
				_account.Daily.Clear();
			}
			_account.Mails.RemoveAll(m => m.Expire < Now);
			SettleWgp(_account);
			SettleMulti(_account);
		}
		#endregion

		#region Batteries (RV3_EnterResourceTable, maximum from RV3_VIPTable)
		int MaxBattery(Account _account, int _type)
		{
			Row vip = m_Data.Vip(VipLevel(_account));
			if (vip == null)
				return 0;
			return _type == Names.Battery ? vip.I("BatteryMax") : _type == Names.Ticket ? vip.I("VIPAddTicket") : vip.I("VIPAddToken");
		}

		TimeSpan RechargePeriod(int _type)
		{
			Row row = m_Data.Find("RV3_EnterResourceTable", "ERType", _type);
			return TimeSpan.FromMinutes(Math.Max(1, row == null ? 1 : row.I("ERRechargeTime")));
		}

		Battery GetBattery(Account _account, int _type)
		{
			if (!_account.Batteries.TryGetValue(_type, out Battery battery))
				_account.Batteries[_type] = battery = new Battery { Tick = Now };
			return battery;
		}

		/// <summary>One more each period after Tick while under the maximum; at the maximum Tick follows the clock.</summary>
		void Recharge(Account _account, int _type)
		{
			Battery battery = GetBattery(_account, _type);
			int max = MaxBattery(_account, _type);
			if (battery.Count >= max)
			{
				battery.Tick = Now;
				return;
			}
			TimeSpan period = RechargePeriod(_type);
			int periods = (int)Math.Max(0, Math.Floor((Now - battery.Tick).Ticks / (double)period.Ticks));
			int add = Math.Min(periods, max - battery.Count);
			battery.Count += add;
			battery.Tick = battery.Count >= max ? Now : battery.Tick + TimeSpan.FromTicks(period.Ticks * add);
		}

		void SpendBattery(Account _account, int _type, int _count)
		{
			if (_count <= 0)
				return;
			Recharge(_account, _type);
			Battery battery = GetBattery(_account, _type);
			if (battery.Count < _count)
				throw Fail(_type == Names.Battery ? Err.NotEnoughBattery : _type == Names.Ticket ? Err.NotEnoughTicket : Err.NotEnoughToken);
			battery.Count -= _count;
		}

		/// <summary>Battery[{key, count, remain_time}]: remain_time is the time since the last recharge (User.Data.Battery adds a count per full period).</summary>
		JsonArray BatteryJson(Account _account)
		{
			var array = new JsonArray();
			for (int type = Names.Battery; type <= Names.Token; ++type)
			{
				Battery battery = GetBattery(_account, type);
				int elapsed = battery.Count < MaxBattery(_account, type) ? (int)Math.Max(0, (Now - battery.Tick).TotalSeconds) : 0;
				array.Add(new JsonObject { ["key"] = Names.Name(Names.TicketType, type), ["count"] = battery.Count, ["remain_time"] = elapsed });
			}
			return array;
		}
		#endregion

		#region Money, levels, rewards
		/// <summary>The highest level whose exp from VIP 1 (where every account starts, as User.Data floors it) the account has.</summary>
		int VipLevel(Account _account)
		{
			int level = 1;
			foreach (Row row in m_Data.Rows("RV3_VIPTable"))
				if (VipStart(row.I("VIPLevel")) <= _account.VipExp && row.I("VIPLevel") > level)
					level = row.I("VIPLevel");
			return level;
		}

		int VipStart(int _level) { return m_Data.Vip(_level).I("VIPTotalExp") - m_Data.Vip(1).I("VIPTotalExp"); }

		/// <summary>vip_exp as the client shows it: the exp within the level, against the level's VIPNextExp.</summary>
		int VipExpInLevel(Account _account) { return _account.VipExp - VipStart(VipLevel(_account)); }

		/// <summary>Takes a price in a cost type (eCostType); Cash is never paid here.</summary>
		void Pay(Account _account, int _costType, int _price)
		{
			if (_price <= 0 || _costType == 0)
				return;
			switch (_costType)
			{
				case Names.Coin: if (_account.Gold < _price) throw Fail(Err.NotEnoughGold); _account.Gold -= _price; break;
				case Names.Gem: if (_account.Gem < _price) throw Fail(Err.NotEnoughGem); _account.Gem -= _price; break;
				case Names.BP: if (_account.Bp < _price) throw Fail(Err.NotEnoughBp); _account.Bp -= _price; break;
				default: throw Fail(Err.InAppHack);
			}
		}

		void TakeMaterial(Account _account, int _itemId, int _count)
		{
			if (_count <= 0 || _itemId == 0)
				return;
			if (!_account.Materials.TryGetValue(_itemId, out int have) || have < _count)
				throw Fail(Err.NotEnoughMaterial);
			_account.Materials[_itemId] = have - _count;
		}

		void AddExp(Account _account, int _exp)
		{
			_account.Exp += Math.Max(0, _exp);
			while (true)
			{
				Row row = m_Data.Find("RV3_UserLevelUpTable", "Level", _account.Level);
				Row next = m_Data.Find("RV3_UserLevelUpTable", "Level", _account.Level + 1);
				if (row == null || next == null || row.I("NextEXP") <= 0 || _account.Exp < row.I("NextEXP"))
					break;
				_account.Exp -= row.I("NextEXP");
				_account.Level++;
				Grant(_account, next.I("RewardType"), 0, next.I("RewardValue"));
				Grant(_account, Names.BatteryReward, 0, next.I("AddBattery"));
			}
		}

		/// <summary>Pays a reward (eRewardType). A VIP card arrives as a mail (the draw is taken from the mailbox).</summary>
		void Grant(Account _account, int _rewardType, int _itemId, int _value)
		{
			if (_value <= 0)
				return;
			switch (_rewardType)
			{
				case Names.Coin: _account.Gold += _value; _account.TotalCoin += _value; break;
				case Names.Gem: _account.Gem += _value; break;
				case Names.BP: _account.Bp += _value; break;
				case Names.XP: AddExp(_account, _value); break;
				case Names.Item:
					if (m_Data.Item(_itemId) != null)
						_account.Materials[_itemId] = (_account.Materials.TryGetValue(_itemId, out int have) ? have : 0) + _value;
					break;
				case Names.BatteryReward:
				case Names.TicketReward:
				case Names.TokenReward:
				{
					int type = _rewardType - Names.BatteryReward;
					Recharge(_account, type);
					GetBattery(_account, type).Count += _value;
					break;
				}
				case Names.LP: CurrentMultiSeason(_account).Points += _value; break;
				default:
					if (_rewardType >= Names.VipCard1 && _rewardType <= Names.VipCard3)
						SendMail(_account, 2, "20286", "20286", _rewardType, 0, _value);
					break;
			}
		}

		void SendMail(Account _account, int _type, string _title, string _message, int _rewardType, int _itemId, int _qty)
		{
			_account.Mails.Add(new Mail
			{
				Index = _account.NextMailIndex++,
				Type = _type,
				Title = _title,
				Message = _message,
				RewardType = _rewardType,
				ItemId = _itemId,
				Qty = _qty,
				Expire = Now.AddDays(Math.Max(1, m_Data.MailSaveMax)),
			});
		}
		#endregion

		#region Answer parts
		JsonObject UserdataJson(Account _account)
		{
			var json = new JsonObject
			{
				["uuid"] = _account.Uuid,
				["gold"] = _account.Gold,
				["gem"] = _account.Gem,
				["bp"] = _account.Bp,
				["vip_level"] = VipLevel(_account),
				["vip_exp"] = VipExpInLevel(_account),
				["selectCar"] = _account.SelectCar,
				["ver"] = _account.Ver,
				["username"] = _account.Nickname,
				["country"] = _account.Country,
				["level"] = _account.Level,
				["exp"] = _account.Exp,
				["pic_url"] = _account.PicUrl,
				["total_race_limit"] = _account.TotalRaceLimit,
				["total_race_cp"] = _account.TotalRaceCampaign,
				["total_race_dp"] = _account.TotalRaceGP,
				["total_coin"] = _account.TotalCoin,
			};
			AddWgpCounts(json, _account);
			return json;
		}

		/// <summary>drank_1..3, crank_1..3, brank_1..3: daily WGP 1st places, 2nd places and best daily rank of the D, C and B classes.</summary>
		static void AddWgpCounts(JsonObject _json, Account _account)
		{
			for (int rankType = 1; rankType <= 3; ++rankType)
			{
				string prefix = Names.CarRankType[rankType].ToLowerInvariant() + "rank_";
				_json[prefix + "1"] = _account.WgpFirst[rankType];
				_json[prefix + "2"] = _account.WgpSecond[rankType];
				_json[prefix + "3"] = _account.WgpBest[rankType];
			}
		}

		/// <summary>userdata and monthly_fixed (User.Data.Info.FromJsonObjectUserData resets the pass date when monthly_fixed is missing).</summary>
		void AddUser(JsonObject _json, Account _account)
		{
			_json["userdata"] = UserdataJson(_account);
			if (_account.MonthlyEnd > Now)
				_json["monthly_fixed"] = _account.MonthlyEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		JsonObject ChangeMoney(Account _account)
		{
			return new JsonObject
			{
				["gold"] = _account.Gold,
				["gem"] = _account.Gem,
				["bp"] = _account.Bp,
				["vip_level"] = VipLevel(_account),
				["vip_exp"] = VipExpInLevel(_account),
				["total_coin"] = _account.TotalCoin,
			};
		}

		/// <summary>change_money, battery and inventory_materials: what any payment or reward changes.</summary>
		void AddWallet(JsonObject _json, Account _account)
		{
			_json["change_money"] = ChangeMoney(_account);
			_json["battery"] = BatteryJson(_account);
			_json["inventory_materials"] = MaterialsJson(_account);
		}

		static JsonArray MaterialsJson(Account _account)
		{
			return new JsonArray(_account.Materials.Select(p => (JsonNode)new JsonObject { ["id"] = p.Key, ["count"] = p.Value }).ToArray());
		}

		static JsonArray CarsJson(IEnumerable<Car> _cars)
		{
			return new JsonArray(_cars.Select(c => (JsonNode)CarJson(c)).ToArray());
		}

		/// <summary>A car as CarTableData.ResetData reads it.</summary>
		static JsonObject CarJson(Car _car)
		{
			var json = new JsonObject
			{
				["index"] = _car.Index,
				["id"] = _car.JointId,
				["operationLevel"] = _car.OperationLevel,
				["controlLevel"] = _car.ControlLevel,
				["tireLevel"] = _car.TireLevel,
				["upgradeLevel"] = _car.UpgradeLevel,
				["decalSlot"] = _car.DecalSlot,
				["paintSlot"] = _car.Paint[0][0],
				["paintSlot_2"] = _car.Paint[0][1],
				["paintSlot_3"] = _car.Paint[0][2],
			};
			for (int i = 1; i < 3; ++i)
				for (int j = 0; j < 4; ++j)
					json["paintSlot_" + i + "_" + (j + 1)] = _car.Paint[i][j];
			json["decalSlotBuy_1"] = _car.DecalBuy[1];
			json["decalSlotBuy_2"] = _car.DecalBuy[2];
			for (int i = 0; i < 4; ++i)
			{
				json["tireslot_" + (i + 1)] = _car.TireSlots[i];
				json["controlslot_" + (i + 1)] = _car.ControlSlots[i];
				json["operationslot_" + (i + 1)] = _car.OperationSlots[i];
			}
			json["use_qty"] = _car.UseQty;
			return json;
		}

		/// <summary>A stage record as CampaignClearInfo reads it: the dates, the counts and numbers only.</summary>
		static JsonObject StageJson(int _stageId, Stage _stage)
		{
			return new JsonObject
			{
				["stageid"] = _stageId,
				["sucess"] = _stage.Success ? 1 : 0,
				["best_time"] = _stage.BestTime,
				["rank"] = _stage.Rank,
				["play_count"] = _stage.PlayCount,
				["update_date"] = Date(_stage.PlayDate),
				["buy_count"] = _stage.BuyCount,
				["buy_date"] = Date(_stage.BuyDate),
			};
		}
		#endregion
	}
}
