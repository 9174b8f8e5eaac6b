using System.Globalization;
using System.Linq;
using MyData.Data;
using UISystem;
using UISystem.Shop;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	/// <summary>The shop, the BP and aftermarket shop, and VIP, from the lobby. A new Dorsaren player has the account bonus's gems.</summary>
	public class ShopTests
	{
		#region Steps
		public static void TapInLobby(string _path) { Assert.True(Host.Tap(PathOf(UIManager.Instance.GetCurMainUI().transform) + "/objUI_/" + _path), _path); }

		/// <summary>Waits for the popup to be on top and to set itself up.</summary>
		public static void Opens(eSubUI _popup)
		{
			Assert.True(RunUntil(() => SubUIIs(_popup)), _popup.ToString());
			Host.Run(0.5f);
		}

		public static Transform InSubUI(string _path) { return UIManager.Instance.GetCurSubUI().transform.Find(_path); }

		public static string SubUILabel(string _path) { return InSubUI(_path).GetComponent<UILabel>().text; }

		/// <summary>The active entries (T) of a list in the popup on top.</summary>
		public static T[] Listed<T>(string _path) where T : Component { return InSubUI(_path).GetComponentsInChildren<T>(); }

		public static int Gems { get { return int.Parse(LobbyLabel("topBar/moneyBar_/labGem_"), NumberStyles.AllowThousands); } }

		public static int Coins { get { return int.Parse(LobbyLabel("topBar/moneyBar_/labCoin_"), NumberStyles.AllowThousands); } }

		const string CoinGoods = "coinShop_/listItem_/scrollView_/grid_", GemGoods = "crystalShop_/itemList_/scrollView_/grid_";

		/// <summary>Opens the shop from the top bar's money (it loads its lists from the server), on the tab.</summary>
		public static void OpenShop(eShopMainType _tab)
		{
			TapInLobby("topBar/moneyBar_/btnShop");
			Opens(eSubUI.SU_POPUP_SHOP_MAIN);
			Assert.True(RunUntil(() => InSubUI(GemGoods).childCount > 0));
			Assert.True(TapInSubUI("menu__" + (int)_tab));
			Host.Run(0.5f);
		}

		/// <summary>Buys the coin tab's _n-th goods for gems (then signs the coin card); returns its row.</summary>
		public static RV3_ShopGoodsTable BuyCoins(int _n)
		{
			Assert.True(TapInSubUI(CoinGoods + "/ShopItem(Clone)[" + _n + "]"));
			RV3_ShopGoodsTable goods = DataManager.GetRV3_ShopGoodsTable(Revolt3.GameManager.Instance.UserData.shopCoinList_[_n].id_);
			Opens(eSubUI.SU_MSGBOX_BUYIT);
			Assert.Equal(goods.GoodsPrice.ToString(), SubUILabel("wwlPrice_/labLabel_"));
			Assert.True(TapInSubUI("BtnYes"));
			// the coin card to sign, or the VIP level-up that the purchase brings, which opens in its place
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_SIGNATURE) || SubUIIs(eSubUI.SU_MSGBOX_VIP_LEVELUP)));
			Host.Run(0.5f);
			Assert.True(TapInSubUI(SubUIIs(eSubUI.SU_POPUP_SIGNATURE) ? "btn_" : "BtnClose"));
			Opens(eSubUI.SU_POPUP_SHOP_MAIN);
			return goods;
		}

		/// <summary>The lobby's money bar counts up or down to the money.</summary>
		public static void AssertMoney(int _gems, int _coins)
		{
			RunUntil(() => Gems == _gems && Coins == _coins, 5f);
			Assert.Equal(_gems, Gems);
			Assert.Equal(_coins, Coins);
		}
		#endregion

		[Fact]
		public void TheShopListsItsTabsAndSellsCoinsForGemsAndACoinPackForCoins()
		{
			DorsarenInLobby();
			int gems = Gems, coins = Coins;
			OpenShop(eShopMainType.Special);
			Assert.True(Listed<uMonthlyItem>("specialShop_").Length >= 2);
			Assert.True(TapInSubUI("menu__1"));
			RV3_ItemSET[] packages = DataManager.GetRV3_ShopGoodsTables().Where(g => g.ShopType == eShopType.PackageShop && g.GoodsPriceType == eCostType.Cash)
				.OrderBy(g => g.GoodsSlot).Select(g => DataManager.GetRV3_ItemSET(g.GoodsCount)).ToArray();
			Assert.True(packages.Length >= 2);
			Assert.Equal(packages.Select(p => Revolt3.GameManager.GetString(p.String1)), Listed<uPackageItem>("packageShop_").Select(p => p.transform.Find("labTitle_").GetComponent<UILabel>().text));
			Assert.True(TapInSubUI("packageShop_/scrollView_/wrapContent_/items__0/btnView"));
			Opens(eSubUI.SU_POPUP_SHOP_PACKAGE);
			// the package's items and its coins
			Assert.Equal(new[] { packages[0].ItemID1, packages[0].ItemID2, packages[0].ItemID3 }.Count(id => id != 0) + (packages[0].Coin > 0 ? 1 : 0),
				Listed<uPackageListItem>("panelScroll_/grid_").Length);
			Tap(eSubUI.SU_POPUP_SHOP_PACKAGE, "BtnClose");
			Opens(eSubUI.SU_POPUP_SHOP_MAIN);
			Assert.True(TapInSubUI("menu__2"));
			Assert.True(Listed<uCoinPackItem>("coinPackShop_/panelScroll_/grid_").Length >= 2);
			Assert.True(TapInSubUI("menu__4"));
			Assert.True(Listed<uShopItem>(GemGoods).Length >= 2);
			// the ad button asks for a video: none is ready, so nothing happens
			Assert.True(TapInSubUI("crystalShop_/btnViewAD"));
			Host.Run(1f);
			Assert.True(SubUIIs(eSubUI.SU_POPUP_SHOP_MAIN));

			Assert.True(TapInSubUI("menu__3"));
			Assert.True(Listed<uShopItem>(CoinGoods).Length >= 2);
			for (int i = 0; i < 3; i++)
			{
				RV3_ShopGoodsTable bought = BuyCoins(0);
				gems -= bought.GoodsPrice;
				coins += bought.GoodsCount;
				AssertMoney(gems, coins);
			}

			Assert.True(TapInSubUI("menu__2"));
			Assert.True(TapInSubUI("coinPackShop_/panelScroll_/grid_/objPrefab_(Clone)/btnBuy"));
			Opens(eSubUI.SU_POPUP_SHOP_COINPACK);
			RV3_ShopGoodsTable pack = DataManager.GetRV3_ShopGoodsTables().First(g => g.GoodsType == eGoodsType.Package && g.GoodsPriceType == eCostType.Coin);
			RV3_ItemSET set = DataManager.GetRV3_ItemSET(pack.GoodsCount);
			Assert.Equal(Revolt3.GameManager.GetString(set.String1), SubUILabel("labTitle_"));
			int owned = Revolt3.GameManager.Instance.UserData.GetInvenCount(set.ItemID1);
			Assert.True(TapInSubUI("BtnBuy"));
			Assert.True(RunUntil(() => Revolt3.GameManager.Instance.UserData.GetInvenCount(set.ItemID1) == owned + set.ItemCount1));
			Host.Run(0.5f);
			AssertMoney(gems, coins - pack.GoodsPrice + set.Coin);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void ACashPurchaseEndsInTheGamesFailureMessageAndGrantsNothing()
		{
			GuestInLobby();
			string nickname = LobbyLabel("topBar/profile_/labName_");
			OpenShop(eShopMainType.GemShop);
			Assert.True(TapInSubUI(GemGoods + "/ShopItem(Clone)"));
			Tap(eSubUI.SU_MSGBOX_BUYIT, "BtnYes");
			Opens(eSubUI.SU_MSGBOX_OK);
			Assert.Equal(Revolt3.GameManager.GetString(Revolt3.Constants.STR.UnableToPurchase), SubUILabel("labTitle_"));
			Assert.Equal(0, Gems);
			Assert.Equal(0, Account(nickname).GetProperty("Gem").GetInt32());
		}

		[Fact]
		public void NotEnoughGemsLeadsThroughTheGamesYesNoToTheGemTab()
		{
			GuestInLobby();
			OpenShop(eShopMainType.CoinShop);
			Assert.True(TapInSubUI(CoinGoods + "/ShopItem(Clone)"));
			Opens(eSubUI.SU_MSGBOX_YESNO);
			Assert.True(TapInSubUI("BtnYes"));
			Opens(eSubUI.SU_POPUP_SHOP_MAIN);
			Assert.True(InSubUI("crystalShop_").gameObject.activeSelf);
			Assert.False(InSubUI("coinShop_").gameObject.activeSelf);
		}

		[Fact]
		public void TheBpAndAftermarketShopSellsOneItemAndRefreshesItsListForThePrice()
		{
			DorsarenInLobby();
			int gems = Gems;
			TapInLobby("bpAmBtn");
			Opens(eSubUI.SU_POPUP_SHOP_BPAM);
			Assert.True(RunUntil(() => InSubUI("afterShop_/panelScroll_/grid_").childCount > 0));
			Assert.True(Listed<uBpShopItem>("bpShop_/panelScroll_/grid_").Length >= 2);
			// the BP shop restocks every 6 hours
			Assert.InRange(int.Parse(SubUILabel("bpShop_/newRefreshTimer_/time__0/labBig_")), 0, 5);

			Assert.True(TapInSubUI("menu__1"));
			Assert.True(Listed<uBpShopItem>("afterShop_/panelScroll_/grid_").Length >= 2);
			Revolt3.User.Data.ShopRandomItem item = Revolt3.GameManager.Instance.UserData.shopAfterList_[0];
			const string First = "afterShop_/panelScroll_/grid_/BpShopItem(Clone)";
			Assert.Equal(item.price_.ToString(), SubUILabel(First + "/wwlPrice_/labLabel_"));
			Assert.True(TapInSubUI(First));
			Tap(eSubUI.SU_MSGBOX_BUYIT, "BtnYes");
			Assert.True(RunUntil(() => Gems == gems - item.price_));
			gems -= item.price_;
			Assert.True(InSubUI(First + "/panelSold_").gameObject.activeSelf);
			Assert.Equal(item.count_, Revolt3.GameManager.Instance.UserData.GetInvenCount(item.itemId_));

			Assert.True(TapInSubUI("menu__0"));
			Assert.True(TapInSubUI("bpShop_/btnRefresh"));
			Opens(eSubUI.SU_MSGBOX_SHOP_REFRESH);
			RV3_ShopTable bpShop = DataManager.GetRV3_ShopTables().Single(s => s.ShopType == eShopType.BPShop);
			string refreshMsg = Revolt3.GameManager.GetString(Revolt3.Constants.STR.RefreshMsg);
			Assert.Equal(string.Format(refreshMsg, bpShop.ShopRefreshCount, bpShop.ShopRefreshCount), SubUILabel("labMsg_"));
			Assert.True(TapInSubUI("BtnConfirm"));
			Assert.True(RunUntil(() => Gems == gems - bpShop.ShopRefreshPrice));
			Opens(eSubUI.SU_POPUP_SHOP_BPAM);
			Assert.True(Listed<uBpShopItem>("bpShop_/panelScroll_/grid_").Length >= 2);
			Assert.True(TapInSubUI("bpShop_/btnRefresh"));
			Opens(eSubUI.SU_MSGBOX_SHOP_REFRESH);
			Assert.Equal(string.Format(refreshMsg, bpShop.ShopRefreshCount - 1, bpShop.ShopRefreshCount), SubUILabel("labMsg_"));
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void VipExpFromGemsReachesTheNextLevelWhichRaisesTheMaximumsAndOpensTheVipLevels()
		{
			DorsarenInLobby();
			RV3_VIPTable vip1 = DataManager.GetRV3_VIPTable(1), vip2 = DataManager.GetRV3_VIPTable(2);
			OpenShop(eShopMainType.GemShop);
			Assert.Equal("0 / " + vip1.VIPNextExp, SubUILabel("crystalShop_/labVipExp_"));
			Assert.True(TapInSubUI("menu__3"));
			// the goods whose VIP exp fills VIP 1
			int n = System.Array.FindIndex(Revolt3.GameManager.Instance.UserData.shopCoinList_, c => DataManager.GetRV3_ShopGoodsTable(c.id_).VIPPoint == vip1.VIPNextExp);
			Assert.True(TapInSubUI(CoinGoods + "/ShopItem(Clone)[" + n + "]"));
			Tap(eSubUI.SU_MSGBOX_BUYIT, "BtnYes");
			Opens(eSubUI.SU_MSGBOX_VIP_LEVELUP);
			Assert.Equal("VIP 1", SubUILabel("labOldLv_"));
			Assert.Equal("VIP 2", SubUILabel("labNewLv_"));
			Assert.Equal(vip2.VIPAddTicket.ToString("00"), LobbyLabel("topBar/ticketSet_/ticket_/labSmallMaxCount_"));
			Assert.Equal(vip2.BatteryMax.ToString("00"), LobbyLabel("topBar/ticketSet_/battery_/labSmallMaxCount_"));

			Assert.True(TapInSubUI("BtnVip"));
			Opens(eSubUI.SU_POPUP_VIP);
			Assert.Equal(DataManager.GetRV3_VIPTables().Select(v => Revolt3.GameManager.GetString(v.VIPGuideTitle)),
				Listed<UISystem.VIP.uVipItem>("selectVip_").Select(v => v.transform.Find("labVipLv_").GetComponent<UILabel>().text));
			Assert.Equal("0 / " + vip2.VIPNextExp, SubUILabel("selectVip_/vipExp_/labVipExp_"));
			Assert.Equal(Revolt3.GameManager.GetString(vip2.VIPGuideDesc).Split("\\n"),
				Listed<UISystem.VIP.uVipInfoItem>("setVipValue_").Select(i => i.transform.Find("labMsg_").GetComponent<UILabel>().text));
			Assert.Empty(Host.Errors);
		}
	}
}
