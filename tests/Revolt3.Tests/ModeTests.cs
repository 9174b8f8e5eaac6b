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

		/// <summary>A new guest raised to _level (its server record edited, as levels played would leave it), back in the lobby
		/// after a restart against a server that reads that record; returns the nickname.</summary>
		public static string GuestAtLevel(int _level)
		{
			string data = GuestInLobby();
			string nickname = LobbyLabel("topBar/profile_/labName_");
			string store = Path.Combine(Path.GetTempPath(), "revolt3-server-" + Path.GetRandomFileName());
			Directory.CreateDirectory(store);
			JsonNode accounts = JsonNode.Parse(File.ReadAllText(Path.Combine(System.Environment.GetEnvironmentVariable("REVOLT3_SERVER_DATA"), "accounts.json")));
			foreach (JsonNode account in accounts["Accounts"].AsArray())
				if ((string)account["Nickname"] == nickname)
					account["Level"] = _level;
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

		[Fact]
		public void AWorldGrandPrixRaceSpendsATicketAndEndsInItsResultsAndTheLobby()
		{
			string nickname = GuestAtLevel(5);
			int tickets = GameManager.Instance.UserData.MyInfo.battery[eTicketType.Ticket].Count;
			OpenMode("wgpRace_");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_SELECT_WGP_RANK)));
			Host.Run(0.5f);
			Assert.True(InSubUI("BtnC/objLockC_").gameObject.activeSelf);
			Tap(eSubUI.SU_POPUP_SELECT_WGP_RANK, "BtnD");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MODE_WGP)));
			Host.Run(0.5f);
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
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}

		[Fact]
		public void ALimitRaceSpendsABatteryAndARetryAndEndsInItsResultsAndTheStageSelect()
		{
			string nickname = GuestAtLevel(3);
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
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}
	}
}
