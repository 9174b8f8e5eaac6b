// Part of the game server stand-in: shops, draws, selling, battery and limit recharges (cash goods are never granted).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		const int GemShop = 0, CoinShop = 1, MonthlyShop = 3, BpShop = 4, AfterMarket = 5;

		#region Goods lists
		IEnumerable<Row> Goods(int _shopType)
		{
			return m_Data.Rows("RV3_ShopGoodsTable").Where(r => r.I("ShopType") == _shopType).OrderBy(r => r.I("GoodsSlot"));
		}

		/// <summary>ShopList_V2_Goods(nation): monthly, coin and gem goods (ShopCoinItem/ShopGemItem).</summary>
		JsonObject ShopListGoods(Account _account)
		{
			return new JsonObject
			{
				["monthly"] = GoodsArray(MonthlyShop),
				["coin"] = GoodsArray(CoinShop),
				["gem"] = GoodsArray(GemShop),
			};
		}

		JsonArray GoodsArray(int _shopType)
		{
			return new JsonArray(Goods(_shopType).Select(r => (JsonNode)new JsonObject
			{
				["id"] = r.I("ID"),
				["billing_id"] = r.I("ID"),
				["slot"] = r.I("GoodsSlot"),
				["GoodsIcon"] = Names.Name(Names.GoodsIcon, r.I("GoodsIcon")),
				["GoodsSubIcon"] = Names.Name(Names.GoodsSubIcon, r.I("GoodsSubIcon")),
				["qty"] = r.I("GoodsCount"),
				["price"] = r.I("GoodsPriceType") == Names.Cash ? r.F("GoodsPrice") / 100 : r.F("GoodsPrice"),
				["price_type"] = Names.Name(Names.CostType, r.I("GoodsPriceType")),
				["isNew"] = r.I("GoodsNew") != 0,
				["isbest"] = r.I("GoodsBest") != 0,
				["more"] = r.F("GoodsAddRate"),
				["sale"] = r.F("GoodsDiscountRate"),
			}).ToArray());
		}
		#endregion

		#region BP shop and aftermarket
		/// <summary>ShopList_V2_BP(nation): the two random shops and their refresh settings.</summary>
		JsonObject ShopListBp(Account _account)
		{
			return new JsonObject
			{
				["bp"] = SlotArray(RandomShopOf(_account, BpShop)),
				["after"] = SlotArray(RandomShopOf(_account, AfterMarket)),
				["bp_shop_cfg"] = ShopConfig(_account, BpShop),
				["after_shop_cfg"] = ShopConfig(_account, AfterMarket),
			};
		}

		Row ShopRow(int _shopType) { return m_Data.Find("RV3_ShopTable", "ShopType", _shopType) ?? throw Fail(Err.ResourceShop); }

		/// <summary>The shop's slots: every goods of the shop in a new order at each refresh hour (ShopRefreshTime1..4) or paid refresh.</summary>
		RandomShop RandomShopOf(Account _account, int _shopType)
		{
			RandomShop shop = _shopType == BpShop ? _account.BpShop : _account.AfterShop;
			Row row = ShopRow(_shopType);
			if (shop.RefreshDay != Now.Date)
			{
				shop.RefreshDay = Now.Date;
				shop.RefreshLeft = row.I("ShopRefreshCount");
			}
			if (shop.Slots.Count == 0 || Now >= shop.NextRefresh)
				Restock(shop, _shopType);
			return shop;
		}

		void Restock(RandomShop _shop, int _shopType)
		{
			_shop.Slots = Goods(_shopType).OrderBy(_ => m_Random.Next()).Select(r => new ShopSlot { GoodsId = r.I("ID") }).ToList();
			Row row = ShopRow(_shopType);
			var hours = new List<int>();
			for (int i = 1; i <= 4; ++i)
			{
				int hour = row.I("ShopRefreshTime" + i);
				if (i == 1 || hour > hours[hours.Count - 1])
					hours.Add(hour);
			}
			DateTime now = Now;
			_shop.NextRefresh = hours.Select(h => now.Date.AddHours(h)).Where(t => t > now).DefaultIfEmpty(now.Date.AddDays(1).AddHours(hours[0])).Min();
		}

		JsonObject ShopConfig(Account _account, int _shopType)
		{
			RandomShop shop = RandomShopOf(_account, _shopType);
			Row row = ShopRow(_shopType);
			return new JsonObject
			{
				["refresh_time"] = (long)(shop.NextRefresh.AddHours(5) - DateTime.UnixEpoch).TotalSeconds,
				["count"] = shop.RefreshLeft,
				["shopRefreshType"] = Names.Name(Names.CostType, row.I("ShopRefreshType")),
				["price"] = row.I("ShopRefreshPrice"),
			};
		}

		JsonArray SlotArray(RandomShop _shop)
		{
			return new JsonArray(_shop.Slots.Select(s => (JsonNode)SlotJson(s)).ToArray());
		}

		/// <summary>A slot as ShopRandomItem reads it: the goods, the first item of its RV3_ItemSET and the price.</summary>
		JsonObject SlotJson(ShopSlot _slot)
		{
			Row goods = m_Data.Find("RV3_ShopGoodsTable", "ID", _slot.GoodsId);
			Row set = goods == null ? null : m_Data.Find("RV3_ItemSET", "ID", goods.I("GoodsCount"));
			return new JsonObject
			{
				["id"] = _slot.GoodsId,
				["itemId"] = set == null ? 0 : set.I("ItemID1"),
				["sold"] = _slot.Sold,
				["count"] = set == null ? 0 : set.I("ItemCount1"),
				["qty"] = _slot.Sold ? 1 : 0,
				["total"] = 1,
				["price"] = goods == null ? 0 : goods.I("GoodsPrice"),
				["price_type"] = Names.Name(Names.CostType, goods == null ? 0 : goods.I("GoodsPriceType")),
				["more"] = goods == null ? 0 : goods.F("GoodsAddRate"),
				["sale"] = goods == null ? 0 : goods.F("GoodsDiscountRate"),
			};
		}

		/// <summary>ShopReflash(shop_type): a paid refresh (ShopRefreshType x ShopRefreshPrice), ShopRefreshCount a day.</summary>
		JsonObject ShopRefresh(Account _account)
		{
			int shopType = Names.Value(Names.ShopType, Str("shop_type"));
			if (shopType != BpShop && shopType != AfterMarket)
				throw Fail(Err.ResourceShop);
			RandomShop shop = RandomShopOf(_account, shopType);
			if (shop.RefreshLeft <= 0)
				throw Fail(Err.LogicError);
			Row row = ShopRow(shopType);
			Pay(_account, row.I("ShopRefreshType"), row.I("ShopRefreshPrice"));
			shop.RefreshLeft--;
			DateTime next = shop.NextRefresh;
			Restock(shop, shopType);
			shop.NextRefresh = next;
			return new JsonObject
			{
				[shopType == BpShop ? "bp" : "after"] = SlotArray(shop),
				["reflash_count"] = shop.RefreshLeft,
				["change_money"] = ChangeMoney(_account),
			};
		}
		#endregion

		#region Buying
		/// <summary>
		/// BuyShop(shop_type, id, count, os, token, receipt, order_id): pays GoodsPrice and grants the goods (gems, coins, an
		/// RV3_ItemSET, or MonthlyTerm days of the monthly pass) with its VIPPoint. Cash goods and store receipts are refused
		/// (ERR_IN_APP_HEACK): the billing stand-in never pays.
		/// </summary>
		JsonObject BuyShop(Account _account)
		{
			int shopType = Names.Value(Names.ShopType, Str("shop_type"));
			Row goods = m_Data.Find("RV3_ShopGoodsTable", "ID", Int("id"));
			if (goods == null || goods.I("ShopType") != shopType)
				throw Fail(Err.ResourceShopGoods);
			if (goods.I("GoodsPriceType") == Names.Cash || Str("token").Length > 0 || Str("receipt").Length > 0 || Str("order_id").Length > 0)
				throw Fail(Err.InAppHack);

			ShopSlot slot = null;
			if (shopType == BpShop || shopType == AfterMarket)
			{
				slot = RandomShopOf(_account, shopType).Slots.FirstOrDefault(s => s.GoodsId == goods.I("ID"));
				if (slot == null || slot.Sold)
					throw Fail(shopType == BpShop ? Err.NotBuyBpId : Err.NotBuyAfterId);
			}
			Pay(_account, goods.I("GoodsPriceType"), goods.I("GoodsPrice"));
			switch (shopType)
			{
				case GemShop: Grant(_account, Names.Gem, 0, goods.I("GoodsCount")); break;
				case CoinShop: Grant(_account, Names.Coin, 0, goods.I("GoodsCount")); break;
				case MonthlyShop:
					_account.MonthlyEnd = (_account.MonthlyEnd > Now ? _account.MonthlyEnd : Now.Date).AddDays(Math.Max(1, goods.I("MonthlyTerm")));
					break;
				default: GrantItemSet(_account, goods.I("GoodsCount")); break;
			}
			_account.VipExp += goods.I("VIPPoint");
			if (slot != null)
				slot.Sold = true;

			var json = new JsonObject();
			AddWallet(json, _account);
			if (slot != null)
				json[shopType == BpShop ? "BPShop" : "after"] = SlotJson(slot);
			return json;
		}

		void GrantItemSet(Account _account, int _setId)
		{
			Row set = m_Data.Find("RV3_ItemSET", "ID", _setId) ?? throw Fail(Err.ResourceShopGoods);
			Grant(_account, Names.Coin, 0, set.I("Coin"));
			for (int i = 1; i <= 8; ++i)
				Grant(_account, Names.Item, set.I("ItemID" + i), set.I("ItemCount" + i));
		}

		/// <summary>SellItem(item_type, id, qty): the items' RV3_ItemTable SellPrice in coins.</summary>
		JsonObject SellItem(Account _account)
		{
			Row item = m_Data.Item(Int("id")) ?? throw Fail(Err.NotEnoughMaterial);
			int qty = Int("qty");
			if (qty <= 0)
				throw Fail(Err.NotEnoughMaterial);
			TakeMaterial(_account, item.I("ID"), qty);
			Grant(_account, Names.Coin, 0, item.I("SellPrice") * qty);
			return new JsonObject
			{
				["inventory_materials"] = MaterialsJson(_account),
				["change_money"] = ChangeMoney(_account),
			};
		}

		/// <summary>BatteryCharge(ticket_type): BuyERRechargeCount more for ERRechargeCostType x ERRechargeCostCount.</summary>
		JsonObject BatteryCharge(Account _account)
		{
			int type = Names.Value(Names.TicketType, Str("ticket_type"));
			Row row = m_Data.Find("RV3_EnterResourceTable", "ERType", type);
			if (type < Names.Battery || type > Names.Token || row == null)
				throw Fail(Err.HttpError);
			Pay(_account, row.I("ERRechargeCostType"), row.I("ERRechargeCostCount"));
			Recharge(_account, type);
			GetBattery(_account, type).Count += Math.Max(1, row.I("BuyERRechargeCount"));
			var json = new JsonObject();
			AddWallet(json, _account);
			return json;
		}

		/// <summary>BuyLimitTicket(stage_id): LimitRecharge gems give a limit stage its retries again, VIPLimitRechargeCount times a day.</summary>
		JsonObject BuyLimitTicket(Account _account)
		{
			int stageId = Int("stage_id");
			Row stage = m_Data.Find("RV3_CampaignModeTable", "StageID", stageId) ?? throw Fail(Err.ResourceCampaign);
			if (stage.I("CampaignModeType") != 1)
				throw Fail(Err.ResourceNotLimit);
			Stage record = StageOf(_account, stageId);
			Row vip = m_Data.Vip(VipLevel(_account));
			if (record.PlayCount < vip.I("VIPLimitRetryCount"))
				throw Fail(Err.NotFullLimitBuy);
			if (record.BuyCount >= vip.I("VIPLimitRechargeCount"))
				throw Fail(Err.NotEnoughLimitRetry);
			Pay(_account, Names.Gem, m_Data.LimitRecharge);
			record.BuyCount++;
			record.BuyDate = Now;
			record.PlayCount = 0;
			record.PlayDate = Now;
			return new JsonObject
			{
				["change_money"] = ChangeMoney(_account),
				["battery"] = BatteryJson(_account),
				["singlestage"] = StageJson(stageId, record),
			};
		}
		#endregion

		#region Draws
		/// <summary>
		/// Gacha(id, bundle, free): a draw from RV3_DrawingTable id (bundle: BundleDrawingCount cards; free: the daily free draw);
		/// bundle 2 draws a mailed VIP card instead (id = the mail's index), from the drawing of the card's type for the
		/// player's level. Cards come from the drawing's RandomGroupID, and a bundle's last card from its FixRandomGroupID
		/// when it has one; a group holds the items whose Drawing condition (RV3_ItemTable GetCondition 4) names it as
		/// DetailCondition. A card gives as many of its item as the draw's type (1 normal, 2 premium, 3 VIP).
		/// </summary>
		JsonObject Gacha(Account _account)
		{
			int id = Int("id"), bundle = Int("bundle");
			var json = new JsonObject();
			if (bundle == 2)
			{
				Mail mail = _account.Mails.FirstOrDefault(m => m.Index == id && IsVipCard(m.RewardType)) ?? throw Fail(Err.LogicError);
				_account.Mails.Remove(mail);
				json["reward"] = Draw(_account, DrawingFor(_account, mail.RewardType - Names.VipCard1 + 1), Math.Max(1, mail.Qty), false);
				json["message_read"] = new JsonArray(new JsonObject { ["index"] = mail.Index });
			}
			else
			{
				Row table = m_Data.Find("RV3_DrawingTable", "ID", id) ?? throw Fail(Err.ResourceDrawing);
				int type = table.I("DrawingType");
				if (type == 3 && m_Data.Vip(VipLevel(_account)).I("VIPDrawingOpen") == 0)
					throw Fail(Err.LogicError);
				if (Int("free") == 1 && bundle == 0)
					TakeFreeDraw(_account, table);
				else
				{
					int price = bundle == 1 ? table.I("BundleDrawingPrice") : table.I("BaiscDrawingPrice");
					if (type == 2)
						price = (int)Math.Round(price * (100 - m_Data.Vip(VipLevel(_account)).F("PremiumDrawingOff")) / 100);
					Pay(_account, bundle == 1 ? table.I("BundleDrawingPriceType") : table.I("BasicDrawingPriceType"), price);
				}
				json["reward"] = Draw(_account, table, bundle == 1 ? Math.Max(1, table.I("BundleDrawingCount")) : 1, bundle == 1);
			}
			AddWallet(json, _account);
			json["free_gacha"] = FreeGachaJson(_account);
			return json;
		}

		/// <summary>The drawing of a type for the player's level (as Constants.GetMyGachaTable picks it).</summary>
		Row DrawingFor(Account _account, int _drawingType)
		{
			List<Row> rows = m_Data.Rows("RV3_DrawingTable").Where(r => r.I("DrawingType") == _drawingType).ToList();
			return rows.FirstOrDefault(r => r.I("StartLevel") <= _account.Level && _account.Level <= r.I("EndLevel"))
				?? rows.Where(r => r.I("EndLevel") < _account.Level).OrderBy(r => r.I("EndLevel")).LastOrDefault()
				?? throw Fail(Err.ResourceDrawing);
		}

		JsonArray Draw(Account _account, Row _table, int _cards, bool _bundle)
		{
			int qty = Math.Max(1, _table.I("DrawingType"));
			var reward = new JsonArray();
			for (int i = 0; i < _cards; ++i)
			{
				int group = _bundle && i == _cards - 1 && _table.I("FixRandomGroupID") != 0 ? _table.I("FixRandomGroupID") : _table.I("RandomGroupID");
				List<Row> pool = DrawingGroup(group);
				Row item = pool[m_Random.Next(pool.Count)];
				Grant(_account, Names.Item, item.I("ID"), qty);
				reward.Add(new JsonObject { ["type"] = Names.Name(Names.RewardType, Names.Item), ["value"] = qty, ["id"] = item.I("ID") });
			}
			return reward;
		}

		List<Row> DrawingGroup(int _group)
		{
			List<Row> pool = m_Data.Rows("RV3_ItemTable").Where(r => Enumerable.Range(1, 4).Any(i => r.I("GetCondition" + i) == 4 && r.I("DetailCondition" + i) == _group)).ToList();
			return pool.Count > 0 ? pool : throw Fail(Err.ResourceDrawing);
		}

		FreeDraw FreeDrawOf(Account _account, int _drawingType)
		{
			return _drawingType == 2 ? _account.FreePremium : _drawingType == 1 ? _account.FreeNormal : null;
		}

		/// <summary>FreeDrawingDailyCount a day, FreeDrawingTime minutes apart (uGachaBtn's rule).</summary>
		void TakeFreeDraw(Account _account, Row _table)
		{
			FreeDraw free = FreeDrawOf(_account, _table.I("DrawingType")) ?? throw Fail(Err.FreeGachaHack);
			bool newDay = free.Last.Date < Now.Date;
			int left = newDay ? _table.I("FreeDrawingDailyCount") : free.Count;
			if (left <= 0 || (!newDay && Now < free.Last.AddMinutes(_table.I("FreeDrawingTime"))))
				throw Fail(Err.FreeGachaHack);
			free.Count = left - 1;
			free.Last = Now;
		}

		/// <summary>free_gacha: the free draws left on the day of the last one, and its time.</summary>
		JsonObject FreeGachaJson(Account _account)
		{
			return new JsonObject
			{
				["gachfree_normal_count"] = _account.FreeNormal.Count,
				["gachfree_premium_count"] = _account.FreePremium.Count,
				["gachfree_normal_time"] = Date(_account.FreeNormal.Last),
				["gachfree_premium_time"] = Date(_account.FreePremium.Last),
			};
		}
		#endregion
	}
}
