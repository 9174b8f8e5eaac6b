using System.Linq;
using MyData.Data;
using UISystem;
using UISystem.ExclusiveItems;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.ShopTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	/// <summary>The exclusive-item draw from the lobby's button.</summary>
	public class ExclusiveItemsTests
	{
		static string CardLabel(uCard _card, string _path) { return _card.transform.Find(_path).GetComponent<UILabel>().text; }

		/// <summary>Turns the drawn card over (a bundle turns its own) and reads each card's item and count.</summary>
		static (string item, int count)[] Reveal()
		{
			Opens(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT);
			if (InSubUI("cardSet_/obj1_").gameObject.activeSelf)
				Assert.True(TapInSubUI("cardSet_/obj1_/card1_"));
			Assert.True(RunUntil(() => InSubUI("cardSet_/objBtnDone_").gameObject.activeSelf));
			return Listed<uCard>("cardSet_").Select(c => (CardLabel(c, "ItemInfo/Label_Name"), int.Parse(CardLabel(c, "ItemInfo/Label_Count")))).ToArray();
		}

		[Fact]
		public void DrawsForFreeForOneAndForTenGiveCardsWhoseItemsAreInTheInventory()
		{
			DorsarenInLobby();
			OpenShop(eShopMainType.CoinShop);
			int coins = Coins + BuyCoins(2).GoodsCount;
			Tap(eSubUI.SU_POPUP_SHOP_MAIN, "BtnClose");
			// back in the lobby, once the popup has gone
			Assert.True(RunUntil(() => UIManager.Instance.GetCurSubUI() == null && !UIManager.Instance.IsSubUILock));
			var owned = DataManager.GetRV3_ItemTables().ToDictionary(i => i.ID, i => Revolt3.GameManager.Instance.UserData.GetInvenCount(i.ID));
			RV3_DrawingTable standard = Revolt3.Constants.GetMyGachaTable(eDrawingType.Normal);
			RV3_DrawingTable premium = Revolt3.Constants.GetMyGachaTable(eDrawingType.Premium);
			TapInLobby("gachaBtn_");
			Opens(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS);
			Assert.Equal(standard.FreeDrawingDailyCount + "/" + standard.FreeDrawingDailyCount, SubUILabel("itemStandard_/objFreeCount_/wwlFreeCount_/labLabel_"));
			Assert.Equal(standard.BundleDrawingPrice.ToString("#,0"), SubUILabel("itemStandard_/wwlPriceBundle_/labLabel_"));

			Assert.True(TapInSubUI("itemStandard_/BtnBuy1_"));
			var cards = Reveal().ToList();
			Assert.Single(cards);
			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, "cardSet_/objBtnDone_");
			// the free draw is taken: the next one comes FreeDrawingTime later, until then one costs its price
			Opens(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS);
			Assert.True(InSubUI("itemStandard_/objFreeTimer_").gameObject.activeSelf);
			Assert.Equal(standard.BaiscDrawingPrice.ToString("#,0"), SubUILabel("itemStandard_/wwlPrice1_/labLabel_"));
			AssertMoney(0, coins);

			Assert.True(TapInSubUI("itemStandard_/BtnBuy1_"));
			cards.AddRange(Reveal());
			AssertMoney(0, coins -= standard.BaiscDrawingPrice);
			Assert.Equal(standard.BaiscDrawingPrice.ToString("#,0"), SubUILabel("cardSet_/wwlAgainPrice_/labLabel_"));
			Assert.True(TapInSubUI("cardSet_/objBtnAgain_"));
			Assert.True(RunUntil(() => !InSubUI("cardSet_/objBtnDone_").gameObject.activeSelf));
			cards.AddRange(Reveal());
			AssertMoney(0, coins -= standard.BaiscDrawingPrice);
			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, "cardSet_/objBtnDone_");

			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, "itemStandard_/btnBuy10");
			(string item, int count)[] ten = Reveal();
			Assert.Equal(standard.BundleDrawingCount, ten.Length);
			cards.AddRange(ten);
			AssertMoney(0, coins -= standard.BundleDrawingPrice);
			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, "cardSet_/objBtnDone_");

			// the premium card's free draw gives two of its item; the VIP card is closed below its VIP level
			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, "itemPremium_/BtnBuy1_");
			(string item, int count) card = Assert.Single(Reveal());
			Assert.Equal((int)premium.DrawingType, card.count);
			cards.Add(card);
			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, "cardSet_/objBtnDone_");
			Tap(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, "itemVip_/BtnBuy1_");
			Opens(eSubUI.SU_MSGBOX_OK);
			Assert.Equal(Revolt3.Constants.STR.GachaVipClose_Msg, SubUILabel("labMsg_"));

			foreach (var drawn in cards.GroupBy(c => c.item))
			{
				RV3_ItemTable item = DataManager.GetRV3_ItemTables().Single(i => Revolt3.GameManager.GetString(i.MaterialName) == drawn.Key);
				Assert.Equal(owned[item.ID] + drawn.Sum(c => c.count), Revolt3.GameManager.Instance.UserData.GetInvenCount(item.ID));
			}
			Assert.Empty(UnityEngine.Host.Errors);
		}
	}
}
