using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using MyData.Data;
using Revolt3.GameServer;
using Revolt3.Mode;
using Revolt3.Race;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.RaceTests;
using static Revolt3.Tests.ShopTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class ModeTests
	{
		static Server s_Server;
		static string s_Store;

		/// <summary>A new guest raised to _level (its server record edited, as levels played would leave it, and by _edit as
		/// play or purchases would), back in the lobby after a restart against a server that reads that record; returns the nickname.</summary>
		public static string GuestAtLevel(int _level, System.Action<JsonNode> _edit = null)
		{
			string data = GuestInLobby();
			string nickname = LobbyLabel("topBar/profile_/labName_");
			string store = Path.Combine(Path.GetTempPath(), "revolt3-server-" + Path.GetRandomFileName());
			Directory.CreateDirectory(store);
			JsonNode accounts = JsonNode.Parse(File.ReadAllText(Path.Combine(System.Environment.GetEnvironmentVariable("REVOLT3_SERVER_DATA"), "accounts.json")));
			foreach (JsonNode account in accounts["Accounts"].AsArray())
				if ((string)account["Nickname"] == nickname)
				{
					account["Level"] = _level;
					_edit?.Invoke(account);
				}
			File.WriteAllText(Path.Combine(store, "accounts.json"), accounts.ToJsonString());
			s_Server?.Dispose();
			s_Server = new Server(Path.Combine(Path.GetDirectoryName(Host.ResourcesPath), "Data"), store);
			s_Store = store;
			Boot(data, s_Server.Url);
			InLobby();
			ClosePopups();
			return nickname;
		}

		/// <summary>Taps a mode of the lobby's mode popup.</summary>
		static void OpenMode(string _mode)
		{
			TapInLobby("bottomBar/btnNext");
			Tap(eSubUI.SU_POPUP_SELECT_MODE, "panelScroll_/" + _mode);
		}

		/// <summary>The grand prix of class D from the mode popup, through the class select, where class C is shown locked
		/// unless the player owns a car of that class.</summary>
		static void OpenWgpClassD(bool _classCLocked)
		{
			OpenMode("wgpRace_");
			Opens(eSubUI.SU_POPUP_SELECT_WGP_RANK);
			Assert.Equal(_classCLocked, InSubUI("BtnC/objLockC_").gameObject.activeSelf);
			Assert.True(TapInSubUI("BtnD"));
			Opens(eSubUI.SU_POPUP_MODE_WGP);
		}

		/// <summary>The rows of the rewards popup: each rank and its first two rewards.</summary>
		static string[] RewardRows()
		{
			return InSubUI("panelScroll_/traParent_").Cast<Transform>().Where(t => t.gameObject.activeSelf)
				.Select(t => string.Join(" ", new[] { "labRank_", "alignCenter_/wwlReward__0/labLabel_", "alignCenter_/wwlReward__1/labLabel_" }
					.Select(label => t.Find(label).GetComponent<UILabel>().text))).ToArray();
		}

		/// <summary>Taps the grand prix popup's rewards button and returns the rows it shows, with the shown title; closes it.</summary>
		static string[] Rewards(string _button, string _title)
		{
			Assert.True(TapInSubUI("rewardInfo_/" + _button));
			Opens(eSubUI.SU_POPUP_MODE_REWARDS);
			Assert.True(InSubUI(_title).gameObject.activeSelf);
			string[] rows = RewardRows();
			Assert.True(TapInSubUI("BtnDone"));
			Opens(eSubUI.SU_POPUP_MODE_WGP);
			return rows;
		}

		/// <summary>The car pick from the mode popup's button, its list loaded.</summary>
		static void OpenCarPick(string _button)
		{
			Assert.True(TapInSubUI(_button));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO_MODE) && InSubUI("cargoList_/panelScroll_").gameObject.activeInHierarchy));
			Host.Run(0.5f);
		}

		[Fact]
		public void AWorldGrandPrixRaceSpendsATicketAndEndsInItsResultsAndTheLobby()
		{
			string nickname = GuestAtLevel(5);
			int tickets = GameManager.Instance.UserData.MyInfo.battery[eTicketType.Ticket].Count;
			OpenWgpClassD(true);
			// The class's rewards: a day's places, and the season's (RV3_WGPRewardTable: rank, BP, coins).
			Assert.Equal(new[] { "1 50 5,000", "2 30 3,000", "3 20 2,000", "4 ~ 10 10 1,000", "11 ~ 100 5 500" }, Rewards("BtnDaily", "labTitle_DailyPos_"));
			Assert.Equal(new[] { "1 150 5,000", "2 90 3,000", "3 60 2,000", "4 ~ 10 30 1,000", "11 ~ 100 15 500" }, Rewards("BtnRaceEnd", "labTitle_RaceEnds_"));
			Assert.True(TapInSubUI("BtnRaceStart"));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_CAMERA_SCENE) || MainUIIs(eMainUI.MU_STAGE)));
			Assert.Equal(tickets - 1, GameManager.Instance.UserData.MyInfo.battery[eTicketType.Ticket].Count);
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 20f));
			Assert.Equal(GPMgr.Instance.WGPInfo_.Lap, GameManager.Instance.RaceManager.MaxLap);

			// Driven to the line: IGPRaceEnd records the day's best time, shown on the grand prix result with the season points.
			DriveTo(GPMgr.Instance.WGPInfo_.Lap + 0.01f);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH)), string.Join("\n", Host.Errors));
			Host.Run(1f);
			System.Text.Json.JsonElement account = Account(nickname, s_Store);
			Assert.Equal(1, account.GetProperty("TotalRaceGP").GetInt32());
			int best = account.GetProperty("WgpDays")[0].GetProperty("BestTime").GetInt32();
			Assert.True(best > 0);
			Assert.Equal(best, GPMgr.Instance.Result_.MyBestTime);
			Assert.Equal(nickname, GameObject.Find("UIRoot/SubUIRoot/SU_RACE_RESULT_FINISH(Clone)/Finish/Players_0/UserName/Label_Name").GetComponent<UILabel>().text);
			Assert.True(TapInSubUI("Finish/goContinueBtn"));
			InLobby();
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MODE_WGP)));

			// The next cup is given up from the HUD's pause: its ticket spent at the start, the result, back to the cup popup.
			Host.Run(0.5f);
			Assert.True(TapInSubUI("BtnRaceStart"));
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 20f));
			Assert.Equal(tickets - 2, GameManager.Instance.UserData.MyInfo.battery[eTicketType.Ticket].Count);
			GiveUp();
			Assert.True(TapInSubUI("Finish/goContinueBtn"));
			InLobby();
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MODE_WGP)));
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}

		[Fact]
		public void TheGrandPrixCarPickRefusesACarOfAnotherClassAndWithNoTicketLeftTheStartOffersARecharge()
		{
			// A player who owns the Big Stomper (class C), has it selected, and has spent the day's tickets.
			string nickname = GuestAtLevel(5, account =>
			{
				RV3_CarJointTable joint = DataManager.GetRV3_CarJointTable(GarageTests.Monster);
				JsonNode car = account["Cars"][0].DeepClone();
				car["Index"] = (int)account["NextCarIndex"];
				car["JointId"] = joint.ID;
				car["OperationLevel"] = joint.OperationLV;
				car["ControlLevel"] = joint.ControlLV;
				car["TireLevel"] = joint.TireLV;
				car["UpgradeLevel"] = joint.UpgradeLV;
				account["Cars"].AsArray().Add(car);
				account["NextCarIndex"] = (int)account["NextCarIndex"] + 1;
				account["SelectCar"] = joint.ID;
				account["Batteries"][((int)eTicketType.Ticket).ToString()]["Count"] = 0;
			});
			OpenWgpClassD(false);
			OpenCarPick("BtnCarSelect");
			Assert.Equal(new[] { GarageTests.CarName(GarageTests.Buggy), GarageTests.CarName(GarageTests.Onroad) }, GarageTests.CargoCars().OrderBy(c => c));
			Assert.True(TapInSubUI("bottomMenu_/BtnRaceStart"));
			Opens(eSubUI.SU_MSGBOX_OK);
			Assert.Equal(GameManager.GetString(11326), SubUILabel("labTitle_"));
			Assert.Equal(GameManager.GetString(11327), SubUILabel("labMsg_"));
			Assert.True(TapInSubUI("BtnOk"));

			RaceTests.ChangeCarInPick(GarageTests.Onroad);
			Assert.True(TapInSubUI("bottomMenu_/BtnRaceStart"));
			Opens(eSubUI.SU_MSGBOX_TICKETS_REFRESH);
			Assert.Equal(Constants.STR.TICKETS_REFRESH, SubUILabel("Label_Title_Tickets_Refresh"));
			Assert.Equal(Constants.STR.Mgr_TicketsRefresh, SubUILabel("Label_Msg"));
			Assert.Equal(DataManager.GetRV3_EnterResourceTable(eTicketType.Ticket).ERRechargeCostCount.ToString(), InSubUI("wwlPrice_").GetComponent<uWidgetWithLabel>().text_);
			Assert.Equal(0, Account(nickname, s_Store).GetProperty("TotalRaceGP").GetInt32());
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}

		/// <summary>The limit group's cars popup: each car's name, and whether a stage of the group gives its pieces.</summary>
		static string[] GroupCars()
		{
			Opens(eSubUI.SU_POPUP_LIMIT_GROUP_CAR);
			Assert.False(InSubUI("go6Parent").gameObject.activeSelf);
			return InSubUI("go4Parent").Cast<Transform>().Where(t => t.gameObject.activeSelf)
				.Select(t => t.Find("Label_CarName").GetComponent<UILabel>().text + (t.Find("objGetPiece").gameObject.activeSelf ? " +piece" : "")).ToArray();
		}

		[Fact]
		public void TheLimitGroupCarsPopupShowsAGroupsCarsAndWhichOnesItsStagesGivePiecesOf()
		{
			GuestAtLevel(3);
			OpenMode("limitRace_");
			const string row = "Panel_List/Trans_Parent/Prefab(Clone)";
			Tap(eSubUI.SU_POPUP_LIMIT_RACE_SELECT, row + "[0]/BtnGroupCar");
			Assert.Equal(new[] { GarageTests.CarName(GarageTests.Onroad), GarageTests.CarName(GarageTests.Buggy) + " +piece" }, GroupCars());
			Assert.Equal(GameManager.GetString(DataManager.GetRV3_LimitGroupTable(1).GroupString), SubUILabel("Lable_Title"));
			Assert.True(TapInSubUI("BtnClose"));
			// The second group asks for a car the player has not got: its row is locked, and a tap on it shows its cars.
			Tap(eSubUI.SU_POPUP_LIMIT_RACE_SELECT, row + "[1]");
			Assert.Equal(new[] { GarageTests.CarName(GarageTests.Monster) + " +piece" }, GroupCars());
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}

		[Fact]
		public void ALimitRaceSpendsABatteryAndARetryAndWithNoRetryLeftTheCarPicksStartSellsTheRetriesForGems()
		{
			string nickname = GuestAtLevel(3, account => account["Gem"] = Constants.GlobalWeight_INT.LimitRecharge + 7);
			OpenMode("limitRace_");
			Tap(eSubUI.SU_POPUP_LIMIT_RACE_SELECT, "Panel_List/Trans_Parent/Prefab(Clone)[0]");
			Tap(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, "stepItem__0/items__0");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_LIMIT_MAIN)));
			Host.Run(0.5f);
			Assert.True(TapInSubUI("bottomMenu_/BtnRaceStart"));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_CAMERA_SCENE)));
			Assert.Equal(ePlayType.Speed, GameManager.Instance.RaceManager.Mode);
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 20f));

			// Given up: the server counts the day's retry and the battery; the result leads back to the stage select.
			GiveUp();
			System.Text.Json.JsonElement account = Account(nickname, s_Store);
			Assert.Equal(1, account.GetProperty("Stages").GetProperty("31001").GetProperty("PlayCount").GetInt32());
			Assert.Equal(1, account.GetProperty("TotalRaceLimit").GetInt32());
			Assert.Equal(0, GameManager.Instance.UserData.GetCampaignClearPlayCount(31001));
			Assert.True(TapInSubUI("Finish/goContinueBtn"));
			InLobby();
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT)));

			// The day's retry spent: the stage shows none left; its car pick lists the group's cars, and its start offers more retries.
			Tap(eSubUI.SU_POPUP_LIMIT_STAGE_SELECT, "stepItem__0/items__0");
			Opens(eSubUI.SU_POPUP_LIMIT_MAIN);
			Assert.Equal(Constants.Col.Gray, InSubUI("info_/goCountIcons_0").GetComponent<UISprite>().color);
			OpenCarPick("bottomMenu_/BtnCarSelect");
			Assert.Equal(new[] { GarageTests.CarName(GarageTests.Onroad), GarageTests.CarName(GarageTests.Buggy) }, GarageTests.CargoCars());
			Assert.True(TapInSubUI("bottomMenu_/BtnRaceStart"));
			Opens(eSubUI.SU_MSGBOX_TICKETS_REFRESH);
			RV3_VIPTable vip = DataManager.GetRV3_VIPTable(0);
			Assert.Equal(string.Format(Constants.STR.Mgr_LimitRetryRefresh, vip.VIPLimitRechargeCount, vip.VIPLimitRechargeCount), SubUILabel("Label_Msg"));
			Assert.Equal(Constants.GlobalWeight_INT.LimitRecharge.ToString(), InSubUI("wwlPrice_").GetComponent<uWidgetWithLabel>().text_);
			Assert.True(TapInSubUI("objBtnSet_Continue/BtnContinue"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO_MODE)));
			Host.Run(0.5f);
			account = Account(nickname, s_Store);
			Assert.Equal(7, account.GetProperty("Gem").GetInt32());
			Assert.True(RunUntil(() => Gems == 7, 5f), "top bar gems " + Gems);
			Assert.Equal(0, account.GetProperty("Stages").GetProperty("31001").GetProperty("PlayCount").GetInt32());
			Assert.Equal(1, account.GetProperty("Stages").GetProperty("31001").GetProperty("BuyCount").GetInt32());
			Assert.Equal(vip.VIPLimitRetryCount, GameManager.Instance.UserData.GetCampaignClearPlayCount(31001));
			Assert.Equal(Constants.Col.White, UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_LIMIT_MAIN).transform.Find("info_/goCountIcons_0").GetComponent<UISprite>().color);
			// The bought retry starts the race.
			Assert.True(TapInSubUI("bottomMenu_/BtnRaceStart"));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_CAMERA_SCENE)));
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}
	}
}
