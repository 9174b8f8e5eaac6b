using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MyData.Data;
using Revolt3.UI;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	/// <summary>The garage from the lobby: cargo, car info and class-up, the new car, the inventory, upgrades, customizing and the showroom.
	/// A new account holds the welcome gift of the game data (RV3_ItemSET 12): coins, materials, 20 pieces of its own car and
	/// the 20 pieces that make the Dust Buggy on the first entry to the lobby.</summary>
	public class GarageTests
	{
		const string CargoItems = "cargoList_/panelScroll_/wrapContent_";
		public const int Onroad = 1001, Buggy = 2001, Monster = 3001;

		#region Helpers
		static Transform Screen { get { return UIManager.Instance.GetCurMainUI().transform; } }

		public static Transform Popup { get { return UIManager.Instance.GetCurSubUI().transform; } }

		static string Label(Transform _root, string _path) { return _root.Find(_path).GetComponent<UILabel>().text; }

		static string Sprite(Transform _root, string _path) { return _root.Find(_path).GetComponent<UISprite>().spriteName; }

		static bool Shown(Transform _root, string _path) { Transform t = _root.Find(_path); return t != null && t.gameObject.activeInHierarchy; }

		public static string CarName(int _jointId)
		{
			return GameManager.GetString(DataManager.GetRV3_CarBodyTable(DataManager.GetRV3_CarJointTable(_jointId).BodyID).CarBodyName);
		}

		/// <summary>Waits for the popup and lets it set itself up.</summary>
		static void Opened(eSubUI _popup)
		{
			Assert.True(RunUntil(() => SubUIIs(_popup)), _popup.ToString());
			Host.Run(0.5f);
		}

		/// <summary>Taps the screen's button and waits for that screen to set itself up.</summary>
		static void Open(string _button, eMainUI _screen)
		{
			Assert.True(TapInMainUI(_button), _button);
			Assert.True(RunUntil(() => MainUIIs(_screen)), _screen.ToString());
			Host.Run(1f);
		}

		static System.Text.Json.JsonElement Record() { return Account(GameManager.Instance.UserData.Nickname); }

		static System.Text.Json.JsonElement RecordCar(int _jointId) { return Record().GetProperty("Cars").EnumerateArray().Single(c => c.GetProperty("JointId").GetInt32() == _jointId); }

		static int Gold() { return Record().GetProperty("Gold").GetInt32(); }

		static int Material(int _itemId)
		{
			return Record().GetProperty("Materials").TryGetProperty(_itemId.ToString(CultureInfo.InvariantCulture), out System.Text.Json.JsonElement count) ? count.GetInt32() : 0;
		}

		static float Stat(Transform _root, string _path) { return float.Parse(Label(_root, _path), CultureInfo.InvariantCulture); }

		/// <summary>The cargo popup, its list loaded.</summary>
		static void OpenCargo()
		{
			Assert.True(TapInMainUI("objUI_/bottomBar/btnCargo"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO) && Shown(Popup, "cargoList_/panelScroll_")));
		}

		/// <summary>The names of the cars the cargo list shows, in its order.</summary>
		public static List<string> CargoCars()
		{
			return Popup.Find(CargoItems).Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.name)
				.Select(t => Label(t, "myCar_/labCarName_")).ToList();
		}

		/// <summary>The path of the cargo list's item that shows the car.</summary>
		public static string CargoItem(int _jointId)
		{
			Transform item = Popup.Find(CargoItems).Cast<Transform>().Single(t => t.gameObject.activeSelf && Label(t, "myCar_/labCarName_") == CarName(_jointId));
			return CargoItems + "/" + item.name;
		}

		/// <summary>Picks a body type in the cargo's sort filter.</summary>
		static void SortCargo(string _button)
		{
			Assert.True(TapInSubUI("sortType_"));
			Host.Run(0.5f);
			Assert.True(TapInSubUI("sortType_/panelType_/" + _button));
			Host.Run(1.5f);
		}
		#endregion

		[Fact]
		public void TheCargoListsOwnedAndUnownedCarsSortsThemByBodyAndChangesTheCar()
		{
			GuestInLobby();
			OpenCargo();
			Assert.Equal(new[] { CarName(Onroad), CarName(Buggy), CarName(Monster) }, CargoCars());
			Assert.True(Shown(Popup, CargoItem(Onroad) + "/objSelect_"));
			Assert.False(Shown(Popup, CargoItem(Buggy) + "/objLock_"));
			Assert.True(Shown(Popup, CargoItem(Monster) + "/objLock_"));
			Assert.Equal("0/30", Label(Popup, CargoItem(Monster) + "/myCar_/labKitState_"));

			SortCargo("btnBuggy");
			Assert.Equal("BUGGY", Label(Popup, "sortType_/labSelectType_"));
			Assert.Equal(new[] { CarName(Buggy) }, CargoCars());
			SortCargo("btnAll");
			Assert.Equal(3, CargoCars().Count);

			Assert.True(TapInSubUI(CargoItem(Buggy)));
			Opened(eSubUI.SU_POPUP_CARGO_CHANGE);
			Assert.Equal(string.Format(Constants.STR.CarChange, CarName(Buggy)), Label(Popup, "labMsg_"));
			Assert.Equal(CarName(Onroad), Label(Popup, "itemOld_/carInfo_/labCarName_"));
			Assert.True(TapInSubUI("BtnYes"));
			Assert.True(RunUntil(() => LobbyLabel("carInfo/labName_") == CarName(Buggy)));
			Assert.Equal(Buggy, UIMainCar.Ins.MyCar.BodyTable.CarJointID);
			Assert.Equal(Buggy, Record().GetProperty("SelectCar").GetInt32());
		}

		[Fact]
		public void CarInfoShowsTheCarsStatsAndPiecesAndAClassUpShowsTheCarInTheShowroom()
		{
			GuestInLobby();
			int gold = Gold();
			float score = Stat(Screen, "objUI_/carInfo/labScoreNow_");
			OpenCargo();
			Assert.True(TapInSubUI(CargoItem(Onroad) + "/btnInfo"));
			Opened(eSubUI.SU_POPUP_CARGO_INFO);
			Assert.Equal(CarName(Onroad), Label(Popup, "pieceInfo_/labCarName_"));
			Assert.Equal("20/20", Label(Popup, "pieceInfo_/wwlPiecesCount_/labLabel_"));
			Assert.Equal("60.0", Label(Popup, "pieceInfo_/carState__0/labValue_"));
			Assert.Equal("icon_c-class_off", Sprite(Popup, "pieceInfo_/setClass_/iconUpgrade__1"));
			Assert.Equal(string.Format(Constants.STR.Condition_Campaign, 1, 3), Label(Popup, "materialList_/item__0/labMsg_"));
			Assert.Equal("5,000", Label(Popup, "wwlPrice_/labLabel_"));

			Assert.True(TapInSubUI("objBtnClassUp_"));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_SHOWROOM) && Shown(Screen, "carStat_/objBtnOk_")));
			Assert.Equal(Constants.STR.Showroom_ClassUp_Title, Label(Screen, "carStat_/labTitleMsg_"));
			Assert.Equal("icon_c-class", Sprite(Screen, "carStat_/iconClass_"));
			Assert.True(TapInMainUI("carStat_/objBtnOk_/BtnOk"));
			InLobby();
			Assert.True(Stat(Screen, "objUI_/carInfo/labScoreNow_") > score);
			Assert.Equal(gold - 5000, Gold());
			Assert.Equal(1002, RecordCar(Onroad).GetProperty("UpgradeLevel").GetInt32());
			Assert.Equal(0, Material(21001));
		}

		[Fact]
		public void TheWelcomeGiftsPiecesMakeANewCarThatTheShowroomShowsAndYesSelects()
		{
			GuestInShowroom();
			Assert.Equal(Constants.STR.Showroom_NewCar_Title, Label(Screen, "carStat_/labTitleMsg_"));
			Assert.Equal(CarName(Buggy), Label(Screen, "carStat_/labName_"));
			Assert.True(TapInMainUI("carStat_/objBtnYesOrNo_/BtnYes"));
			InLobby();
			Assert.True(RunUntil(() => LobbyLabel("carInfo/labName_") == CarName(Buggy)));
			Assert.Equal("02", LobbyLabel("bottomBar/labCargoCount_"));
			Assert.Equal(Buggy, Record().GetProperty("SelectCar").GetInt32());
			Assert.Equal(0, Material(22001));
		}

		[Fact]
		public void TheShowroomCarSpinsUnderADragAndSharingAsksAGuestToLinkFacebook()
		{
			GuestInShowroom();
			Transform view = uShowroomCar.Instance.CamPos;
			float angle = view.localEulerAngles.y;
			Assert.True(DragInMainUI("spinMouse_", new Vector2(100f, 0f)));
			Assert.Equal(Mathf.Repeat(angle + 30f, 360f), view.localEulerAngles.y, 1);

			// a guest is asked to link Facebook before sharing
			Assert.True(TapInMainUI("objBtnShare_"));
			Opened(eSubUI.SU_MSGBOX_YESNO);
			Assert.Contains(Constants.STR.Msg_UploadScreenShotFaceBookPlatformBind, Label(Popup, "labMsg_"));
			Assert.True(TapInSubUI("BtnNo"));
			Host.Run(1f);

			Assert.True(TapInMainUI("carStat_/objBtnYesOrNo_/BtnNo"));
			InLobby();
			Assert.Null(uShowroomCar.Instance);
			Assert.Equal(Onroad, UIMainCar.Ins.MyCar.BodyTable.CarJointID);
		}

		[Fact]
		public void AnInventoryMaterialIsSoldForItsSellPrice()
		{
			GuestInLobby();
			int gold = Gold();
			Assert.True(TapInMainUI("objUI_/topBar/btnInven"));
			Opened(eSubUI.SU_POPUP_INVENTORY);
			const string iron = "materialSet_/panelScroll_/grid_/items__0";
			Assert.True(TapInSubUI("topMenu__1"));
			Assert.Equal("icon_plastic_01", Sprite(Popup, iron + "/iconMaterial_"));
			Assert.Equal("10", Label(Popup, iron + "/labValueCount_"));
			Assert.True(TapInSubUI("topMenu__0"));
			Assert.Equal("icon_iron_01", Sprite(Popup, iron + "/iconMaterial_"));

			Assert.True(TapInSubUI(iron));
			Opened(eSubUI.SU_POPUP_INVENTORY_INFO);
			Assert.Equal(Constants.STR.IRON, Label(Popup, "materialInfo_/labValue_MaterialType_"));
			Assert.Equal("10", Label(Popup, "materialInfo_/labValue_AvailableCount_"));
			Assert.Equal(Constants.STR.Condition_AfterMarket, Label(Popup, "materialList_/item__1/labMsg_"));
			Assert.True(TapInSubUI("BtnSell"));
			Opened(eSubUI.SU_POPUP_INVENTORY_SELL);
			Assert.True(TypeInSubUI("input_", "3"));
			Assert.Equal("30", Label(Popup, "labValue_Total_"));
			Assert.True(TapInSubUI("btn_"));

			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_INVENTORY_INFO) && Label(Popup, "materialInfo_/labValue_AvailableCount_") == "7"));
			Assert.Equal(7, Material(11001));
			Assert.Equal(gold + 30, Gold());
		}

		[Fact]
		public void InstalledPartsAndAStepUpRaiseTheCarsStatsAndAMissingMaterialKeepsAPartOut()
		{
			GuestInLobby();
			int gold = Gold();
			Open("objUI_/bottomBar/btnUpgrade", eMainUI.MU_UPGRADE);
			float speed = Stat(Screen, "objUI_/carInfo/items__0/labValue_");
			Assert.Equal("1/5", Label(Screen, "objUI_/operationItem_/labLevel_"));
			Assert.True(TapInMainUI("objUI_/operationItem_"));
			Opened(eSubUI.SU_POPUP_UPGRADE_PARTS);

			// the jump part takes carbon, which the account has none of
			Assert.True(TapInSubUI("item__3"));
			Opened(eSubUI.SU_POPUP_UPGRADE_PARTS_INFO);
			Assert.False(Shown(Popup, "objBtnInstall_"));
			Assert.Equal(Constants.STR.StepUpParts_Special, Label(Popup, "labInstallMsg_"));
			Assert.Equal(string.Format(Constants.STR.CompareValue, "0", "4"), Label(Popup, "materialInfo_/labValue_AvailableCount_"));
			Assert.True(TapInSubUI("BtnClose"));

			for (int i = 0; i < 3; ++i)
			{
				Opened(eSubUI.SU_POPUP_UPGRADE_PARTS);
				Assert.True(TapInSubUI("item__" + i));
				Opened(eSubUI.SU_POPUP_UPGRADE_PARTS_INFO);
				Assert.Equal("200", Label(Popup, "wwlPrice_/labLabel_"));
				Assert.True(TapInSubUI("objBtnInstall_"));
			}
			Opened(eSubUI.SU_POPUP_UPGRADE_PARTS);
			Assert.True(Stat(Screen, "objUI_/carInfo/items__0/labValue_") > speed);
			speed = Stat(Screen, "objUI_/carInfo/items__0/labValue_");
			Assert.True(TapInSubUI("objBtnStepUp_"));
			Assert.True(RunUntil(() => Label(Screen, "objUI_/operationItem_/labLevel_") == "2/5" && Shown(Popup, "objStepUpMsg_")));
			Assert.Equal("2", Label(Popup, "partsInfo_/labStep_Start_"));
			Assert.True(Stat(Screen, "objUI_/carInfo/items__0/labValue_") > speed);
			Assert.Equal(gold - 3 * 200 - 1000, Gold());
			Assert.Equal(1102, RecordCar(Onroad).GetProperty("OperationLevel").GetInt32());
			Assert.Equal(7, Material(12001));
		}

		[Fact]
		public void ABoughtDecalIsChargedAndAppliedAColourIsAppliedAndResetAndASecondBuyIsRefused()
		{
			GuestInLobby();
			int gold = Gold();
			Open("objUI_/bottomBar/btnCustomize", eMainUI.MU_CUSTOMIZE);
			const string decals = "objUI_/setCustomize/setDecal_/";
			Assert.Equal(Constants.STR.Customize_Applied, Label(Screen, decals + "item__0/labMsg_"));
			Assert.Equal("3,000", Label(Screen, decals + "item__1/wwlPrice_/labLabel_"));
			Assert.True(TapInMainUI(decals + "item__1"));
			Assert.True(TapInMainUI(decals + "btnBuy"));
			Tap(eSubUI.SU_MSGBOX_YESNO, "BtnYes");
			Assert.True(RunUntil(() => Label(Screen, decals + "item__1/labMsg_") == Constants.STR.Customize_Applied));
			Assert.Equal(Constants.STR.Customize_Owned, Label(Screen, decals + "item__0/labMsg_"));
			Assert.False(Shown(Screen, decals + "btnBuy"));
			Assert.Equal(gold - 3000, Gold());
			Assert.Equal(1, RecordCar(Onroad).GetProperty("DecalSlot").GetInt32());

			Assert.True(TapInMainUI("objUI_/setCustomize/setParts_/item__0"));
			Assert.True(TapInMainUI("objUI_/setCustomize/setColor_/objColor_/panelScroll_/grid_/Color (5)"));
			Assert.True(TapInMainUI("objUI_/setCustomize/btnApply"));
			Opened(eSubUI.SU_MSGBOX_OK);
			Assert.Equal(Constants.STR.CustomizeApply_Msg, Label(Popup, "labMsg_"));
			Assert.True(TapInSubUI("BtnOk"));
			Assert.Equal(5, RecordCar(Onroad).GetProperty("Paint")[1][0].GetInt32());
			Assert.True(TapInMainUI("objUI_/setCustomize/btnResetColor"));
			Assert.True(TapInMainUI("objUI_/setCustomize/btnApply"));
			Opened(eSubUI.SU_MSGBOX_OK);
			Assert.True(TapInSubUI("BtnOk"));
			Assert.Equal(DataManager.GetRV3_CarBodyPaintTable(DataManager.GetRV3_CarDecalTable(1012).Color).BodyColor1, RecordCar(Onroad).GetProperty("Paint")[1][0].GetInt32());

			NetworkManager.Instance.BuyDecal(Onroad, 1, 1001, null);
			Opened(eSubUI.SU_MSGBOX_OK);
			Assert.Contains(GameManager.GetString(Constants.STR.StoreTimeout), Label(Popup, "labMsg_"));
			Assert.Equal(gold - 3000, Gold());
			Assert.Equal(1, RecordCar(Onroad).GetProperty("DecalBuy")[1].GetInt32());
		}
	}
}
