// Part of the game server stand-in: free-reward ads, more-games rewards (RV3_ADTable), event items and coupons (RV3_GiftTable).
using System.Linq;
using System.Text.Json.Nodes;

namespace Revolt3.GameServer
{
	public sealed partial class GameRequests
	{
		/// <summary>ad: the day's watched ads and the time of the last one (uFreeWatch starts a new count on a new day).</summary>
		static JsonObject AdJson(Account _account)
		{
			return new JsonObject
			{
				["ad_coin_reward_count"] = _account.AdCoin.Date.Date == Now.Date ? _account.AdCoin.Count : 0,
				["ad_gem_reward_count"] = _account.AdGem.Date.Date == Now.Date ? _account.AdGem.Count : 0,
				["ad_coin_reward_date"] = Date(_account.AdCoin.Date),
				["ad_gem_reward_date"] = Date(_account.AdGem.Date),
			};
		}

		/// <summary>EventADReward(type: Coin or Gem): FreeCoinReward / FreeGemReward, FreeCoinAD_Max / FreeGemAD_Max a day.</summary>
		JsonObject AdReward(Account _account)
		{
			int type = Names.Value(Names.RewardType, Str("type"));
			if (type != Names.Coin && type != Names.Gem)
				throw Fail(Err.NotAdReward);
			AdCount ads = type == Names.Coin ? _account.AdCoin : _account.AdGem;
			if (ads.Date.Date != Now.Date)
				ads.Count = 0;
			if (ads.Count >= (type == Names.Coin ? m_Data.FreeCoinAdMax : m_Data.FreeGemAdMax))
				throw Fail(Err.NotAdReward);
			ads.Count++;
			ads.Date = Now;
			Grant(_account, type, 0, type == Names.Coin ? m_Data.FreeCoinReward : m_Data.FreeGemReward);
			return new JsonObject { ["change_money"] = ChangeMoney(_account), ["ad"] = AdJson(_account) };
		}

		/// <summary>EventMoreGame(game_id): the game's RV3_ADTable RewardGem, once.</summary>
		JsonObject MoreGameReward(Account _account)
		{
			Row game = m_Data.Find("RV3_ADTable", "ID", Int("game_id")) ?? throw Fail(Err.NotAdReward);
			if (_account.MoreGames.Contains(game.I("ID")))
				throw Fail(Err.NotAdReward);
			_account.MoreGames.Add(game.I("ID"));
			Grant(_account, Names.Gem, 0, game.I("RewardGem"));
			var json = new JsonObject();
			AddUser(json, _account);
			json["change_money"] = ChangeMoney(_account);
			json["more_list"] = new JsonArray(_account.MoreGames.Select(id => (JsonNode)new JsonObject { ["more_id"] = id }).ToArray());
			return json;
		}

		/// <summary>EventItem(token, item_type, item_id, count): an analytics campaign's gift, sent to the mailbox.</summary>
		JsonObject EventItem(Account _account)
		{
			int type = Names.Value(Names.RewardType, Str("item_type"));
			if (type <= 0 || Int("count") <= 0 || (type == Names.Item && m_Data.Item(Int("item_id")) == null))
				throw Fail(Err.LogicError);
			SendMail(_account, 2, "20286", "20286", type, Int("item_id"), Int("count"));
			return new JsonObject { ["msgcount"] = _account.Mails.Count };
		}

		/// <summary>EventCoupon(coupon): a coupon of RV3_GiftTable (its code in any case), once per account; its reward is mailed.</summary>
		JsonObject Coupon(Account _account)
		{
			string code = Str("coupon").Trim().ToUpperInvariant();
			Row coupon = m_Data.Rows("RV3_GiftTable").FirstOrDefault(r => r.S("Code").Length > 0 && r.S("Code").ToUpperInvariant() == code) ?? throw Fail(Err.NotCoupon);
			if (_account.UsedCoupons.Contains(code))
				throw Fail(Err.UsedCoupon);
			_account.UsedCoupons.Add(code);
			SendGift(_account, coupon);
			return new JsonObject { ["msgcount"] = _account.Mails.Count };
		}

		/// <summary>A RV3_GiftTable row's reward as an event mail.</summary>
		void SendGift(Account _account, Row _gift)
		{
			SendMail(_account, 2, "20286", "20286", _gift.I("RewardType"), _gift.I("RewardItemID"), _gift.I("RewardCount"));
		}
	}
}
