using System.Linq;
using System.Reflection;
using System.Text.Json;
using MyData.Data;
using Revolt3.Car;
using Revolt3.Race;
using Revolt3.Race.Item;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class RaceTests
	{
		const string Stage = "UIRoot/MainUIRoot/MU_STAGE(Clone)/handler_/";
		const string Finish = "UIRoot/SubUIRoot/SU_RACE_RESULT_FINISH(Clone)/Finish/";

		/// <summary>From the lobby through the mode, chapter and stage popups to the stage's race start (the popup's button).</summary>
		public static void OpenStage(int _chapter, int _stage)
		{
			Assert.True(Host.Tap("UIRoot/MainUIRoot/MU_LOBBY(Clone)/Panel_MoveModeSelect/btnModeSelect"));
			WaitAndTap(eSubUI.SU_POPUP_SELECT_MODE, "panelScroll_/campaignRace_");
			WaitAndTap(eSubUI.SU_POPUP_CHAPTER_SELECT, "panelScroll_/grid_/chapterList__" + (_chapter - 1) + "/objOpen_/stageBtnArray__" + (_stage - 1));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MODE_CAMPAIGN)));
			Host.Run(0.5f);
		}

		/// <summary>A new guest's first campaign race (chapter 1, stage 1), at the start of its countdown; returns the guest's nickname.</summary>
		public static string InRace(bool _itemRace = false)
		{
			GuestInLobby();
			string nickname = LobbyLabel("topBar/profile_/labName_");
			OpenStage(1, 1);
			if (_itemRace) Assert.True(TapInSubUI("bottomMenu_/raceType_/btnItemRace_"));
			StartRace();
			return nickname;
		}

		/// <summary>The stage popup's race start: the fly-over, then the stage's talk, skipped, before the countdown.</summary>
		public static void StartRace()
		{
			Assert.True(TapInSubUI("bottomMenu_/BtnRaceStart"));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_CAMERA_SCENE)));
			WaitAndTap(eSubUI.SU_SCENARIO_RACE, "BtnSkip");
			Assert.True(RunUntil(() => UIManager.Instance.GetCurSubUI() == null));
			Host.Run(0.2f);
			Assert.Equal(eRuleStep.StartCountDown, GameManager.Instance.RaceManager.GetRaceStep());
		}

		static int Materials(JsonElement _account) { return _account.GetProperty("Materials").EnumerateObject().Sum(item => item.Value.GetInt32()); }

		public static void WaitAndTap(eSubUI _popup, string _path)
		{
			Assert.True(RunUntil(() => SubUIIs(_popup)), _popup.ToString());
			Host.Run(0.5f);
			Assert.True(TapInSubUI(_path), _path);
		}

		/// <summary>In the open car pick (SU_POPUP_CARGO_MODE), changes to that car and waits for the pick to show again.</summary>
		public static void ChangeCarInPick(int _jointId)
		{
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO_MODE)));
			Host.Run(0.5f);
			Assert.True(TapInSubUI(GarageTests.CargoItem(_jointId)));
			WaitAndTap(eSubUI.SU_POPUP_CARGO_CHANGE, "BtnYes");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO_MODE) && GameManager.Instance.UserData.SelectedCarTableData.CarJointID == _jointId));
			Host.Run(0.5f);
		}

		/// <summary>Taps a HUD button of the race.</summary>
		public static void TapHud(string _path) { Assert.True(Host.Tap(Stage + _path), _path); }

		/// <summary>Runs frames while the game is paused (game time stands still).</summary>
		static void RunPaused(int _frames = 25) { Host.Step(_frames); }

		/// <summary>Pause, give up and yes: the race ends as retired and the result screens follow.</summary>
		public static void GiveUp()
		{
			TapHud("gamePadHandler/btnPause");
			RunPaused();
			Assert.True(TapInSubUI("grid_/BtnGiveUp"));
			RunPaused();
			Assert.True(TapInSubUI("BtnYes"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH)));
			Host.Run(0.5f);
		}

		/// <summary>Moves the player's car along the track's reference line to _laps past the start line, a stretch each
		/// physics step and facing the way, as driving there would (the engine stand-in moves nothing by itself).</summary>
		public static void DriveTo(float _laps) { DriveTo(PlayerManager.Instance.LocalPlayer, _laps); }

		public static void DriveTo(CarController car, float _laps)
		{
			float start = MapManager.Instance.StartLineCursorRate, at = car.SumRate;
			Vector3 pos = Vector3.zero, ahead = Vector3.zero;
			while (at < _laps)
			{
				at = Mathf.Min(_laps, at + 0.005f);
				float rate = Mathf.Repeat(start + at, 1f), next = Mathf.Repeat(rate + 0.001f, 1f);
				MapManager.Instance.CursorToPos(ref rate, ref pos);
				MapManager.Instance.CursorToPos(ref next, ref ahead);
				car.transform.position = pos;
				car.transform.rotation = Quaternion.LookRotation(ahead - pos);
				Host.Step();
			}
		}

		public static int Battery(JsonElement _account) { return _account.GetProperty("Batteries").GetProperty(((int)eTicketType.Battery).ToString()).GetProperty("Count").GetInt32(); }

		[Fact]
		public void TheStagesCarPickChangesTheCarThatThenRaces()
		{
			GuestInLobby();
			OpenStage(1, 1);
			WaitAndTap(eSubUI.SU_POPUP_MODE_CAMPAIGN, "bottomMenu_/BtnCarSelect");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO_MODE)));
			Host.Run(1f);
			Assert.Equal(DataManager.GetRV3_CampaignModeTable(10101).EnterBattery.ToString("00"), GarageTests.Popup.Find("bottomMenu_/wwlStart_").GetComponent<uWidgetWithLabel>().text_);
			ChangeCarInPick(GarageTests.Buggy);
			StartRace();
			Assert.Equal(eBodyType.Buggy, PlayerManager.Instance.LocalPlayer.BodyTable.BodyType);
		}

		[Fact]
		public void ACampaignRaceRunsFromTheLobbyToItsResultsAndBack()
		{
			GuestInLobby();
			string nickname = LobbyLabel("topBar/profile_/labName_");
			JsonElement before = Account(nickname);
			OpenStage(1, 1);
			StartRace();
			RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(10101);
			int battery = Battery(before), gold = before.GetProperty("Gold").GetInt32();

			// The countdown ends in the race; a pause holds the game until resume's three-second count.
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			// The auto-race toggle shows its lock: a new guest has neither the VIP level nor the stage cleared.
			Assert.NotNull(GameObject.Find(Stage + "gamePadHandler/toggle_AutoRace/objAutoLock"));
			TapHud("gamePadHandler/btnPause");
			RunPaused();
			Assert.True(SubUIIs(eSubUI.SU_POPUP_PAUSE));
			Assert.Equal(0f, Time.timeScale);
			Assert.True(TapInSubUI("grid_/BtnResume"));
			RunPaused(200);
			Assert.Equal(1f, Time.timeScale);

			// Given up: the failed result with the fail coins, then a retry that spends the battery again.
			GiveUp();
			string result = Finish + "CampaignResult/";
			Assert.Equal(stage.ClearRewardCoinFail.ToString(), GameObject.Find(result + "goFail/MainReward/Label_Value").GetComponent<UILabel>().text);
			// The player (the grid's last car) is shown fourth with the time the result screen gives it.
			Assert.Equal(nickname, GameObject.Find(Finish + "Players_3/UserName/Label_Name").GetComponent<UILabel>().text);
			Assert.Equal(GameObject.Find(result + "goFail/Label_TotalLapTime").GetComponent<UILabel>().text, GameObject.Find(Finish + "Players_3/Label_LapTime").GetComponent<UILabel>().text);
			Assert.True(TapInSubUI("Finish/CampaignResult/goFail/BtnRetry"));
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			GiveUp();
			Assert.True(TapInSubUI("Finish/goContinueBtn"));

			// Back in the lobby with the mode and chapter popups, the server's money and two batteries' worth spent.
			InLobby();
			Assert.True(SubUIIs(eSubUI.SU_POPUP_CHAPTER_SELECT));
			JsonElement after = Account(nickname);
			Assert.Equal(battery - 2 * stage.EnterBattery, Battery(after));
			Assert.Equal(gold + 2 * stage.ClearRewardCoinFail, after.GetProperty("Gold").GetInt32());
			Assert.Equal(after.GetProperty("Gold").GetInt32().ToString("#,0"), LobbyLabel("topBar/moneyBar_/labCoin_"));
			Assert.Equal(2, after.GetProperty("TotalRaceCampaign").GetInt32());
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void AStartBoosterTappedJustBeforeTheGreenLightIsExcellent()
		{
			InRace();
			Assert.True(RunUntil(() => uStage.UI.StartBoosterTiming >= 0.75f, 10f));
			TapHud("countdownHandler/tw_StartBooster");
			Host.Step(2);
			Assert.True(PlayerManager.Instance.LocalPlayer.IsTorqueState(TorqueController.TorqueType.StartBooster));
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 5f));
			Host.Run(1f);
			Assert.True(GameObject.Find(Stage + "effectCam_/ef_startBoosterResult__0").activeSelf);
			// The boost's torque fades out after its full time.
			var torque = (TorqueController)typeof(CarController).GetField("torqueController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PlayerManager.Instance.LocalPlayer);
			var torques = new System.Collections.Generic.List<float>();
			Assert.True(RunUntil(() => { torques.Add(torque.AdditionalTorque); return !PlayerManager.Instance.LocalPlayer.IsTorqueState(TorqueController.TorqueType.StartBooster); }, 5f));
			Assert.Contains(torques, t => t > 0f && t < torques.Max());
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheCameraButtonGoesFromFarToCloseToFirstPersonAndBack()
		{
			InRace();
			Assert.Equal(eCameraType.CT_RACE_FAR, CameraManager.Instance.CurCameraType);
			foreach (eCameraType next in new[] { eCameraType.CT_RACE_CLOSE, eCameraType.CT_RACE_FPS, eCameraType.CT_RACE_FAR })
			{
				TapHud("gamePadHandler/btnCamera");
				Host.Step();
				Assert.Equal(next, CameraManager.Instance.CurCameraType);
				Assert.Equal((int)next, PlayerPrefs.GetInt(Constants.PlayerPrefs.InGameCamera));
			}
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void NitroChargedThroughPerfectRaceGatesIsUsedFromTheHud()
		{
			InRace();
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			CarController car = PlayerManager.Instance.LocalPlayer;
			float topSpeed = car.MaxSpeed;
			TapHud("gamePadHandler/NGUI_nitroButton");
			Host.Step();
			Assert.False(car.Nitro.IsUsed);
			// Two gates in a row charge the gauge; the button burns it and raises the top speed until it runs out.
			DriveTo(0.3f);
			Assert.True(car.Nitro.CurrentCapacity > 0f);
			TapHud("gamePadHandler/NGUI_nitroButton");
			Host.Step();
			Assert.True(car.Nitro.IsUsed);
			Assert.True(car.MaxSpeed > topSpeed);
			Assert.True(RunUntil(() => !car.Nitro.IsUsed, 5f));
			Assert.Equal(0f, car.Nitro.CurrentCapacity);
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void AnItemBoxGivesAnItemThatTheHudButtonUses()
		{
			InRace(true);
			Assert.Equal(ePlayType.Item, GameManager.Instance.RaceManager.Mode);
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			CarController car = PlayerManager.Instance.LocalPlayer;
			ItemController items = car.GetComponentInChildren<ItemController>();
			Assert.False(items.IsHaveItem());
			// Through the first row of boxes; the item comes a second later and shows on the button.
			DriveTo(60f / 360f + 0.02f);
			Host.Run(1.2f);
			Assert.True(items.IsHaveItem());
			TapHud("gamePadHandler/NGUI_RaceItemButton");
			Host.Run(3f);
			Assert.False(items.IsHaveItem());
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void EveryItemABoxCanGiveIsUsedFromTheButton()
		{
			InRace(true);
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			ItemController items = PlayerManager.Instance.LocalPlayer.GetComponentInChildren<ItemController>();
			DriveTo(0.1f);
			foreach (Base.TYPE type in new[] { Base.TYPE.FireWork, Base.TYPE.WaterBomb, Base.TYPE.Star, Base.TYPE.PowerRocket, Base.TYPE.ShockWave,
				Base.TYPE.ElectroPulse, Base.TYPE.IceBullet, Base.TYPE.Butter, Base.TYPE.Shield, Base.TYPE.NitroFuel })
			{
				// Given as a box gives it (the item, then the button showing it).
				items.SetItem(type);
				uStage.UI.SetRaceItemButtonState(items.ItemType);
				Assert.Equal(type, items.ItemType);
				// An item of several shots (ItemStatValue9) takes a tap each.
				for (int shot = 0; shot < 5 && items.IsHaveItem(); shot++)
				{
					TapHud("gamePadHandler/NGUI_RaceItemButton");
					Host.Run(1.5f);
				}
				Assert.False(items.IsHaveItem(), type.ToString());
				Host.Run(3f);
				Assert.Empty(Host.Errors);
			}
		}
	

		/// <summary>Taps the popup's continue button once it shows.</summary>
		public static void Continue(eSubUI _popup, string _button = "ContinueBtn")
		{
			Assert.True(RunUntil(() => SubUIIs(_popup)), _popup.ToString());
			Assert.True(RunUntil(() => UIManager.Instance.GetCurSubUI().transform.Find(_button).gameObject.activeInHierarchy, 5f), _button);
			Assert.True(TapInSubUI(_button));
		}

		public static string Label(string _path) { return GameObject.Find(_path).GetComponent<UILabel>().text; }

		[Fact]
		public void WinningTheStageClearsItWithItsRewards()
		{
			string nickname = InRace();
			JsonElement before = Account(nickname);
			RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(10101);
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));

			// Two laps round the track, through both reward boxes: the HUD counts the laps, and the player finishes first.
			DriveTo(1.05f);
			Assert.Equal("2", PlayerManager.Instance.LocalPlayer.transform.Find("RaceUI(Clone)/RaceUI/NGUI_LapLabel").GetComponent<UILabel>().text);
			DriveTo(stage.LapCount + 0.02f);
			RaceInfo mine = PlayerManager.Instance.LocalPlayer.RaceInfo;
			Assert.Equal(eRuleStep.Result, GameManager.Instance.RaceManager.GetRaceStep());
			Assert.Equal(1, mine.FinalRanking);
			Assert.Equal(2, mine.RaceRewardBoxCount);

			// Mission success, then the reward box's card, the first clear's card and the experience, then the board.
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED)));
			Assert.True(UIManager.Instance.GetCurSubUI().transform.Find("goSuccess").gameObject.activeSelf);
			Continue(eSubUI.SU_RACE_RESULT_BOX_REWARDS);
			Continue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS);
			Continue(eSubUI.SU_RACE_RESULT_LEVEL_REWARDS);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH)));
			Host.Run(0.5f);
			Assert.Equal(nickname, Label(Finish + "Players_0/UserName/Label_Name"));
			Assert.Equal("1", Label(Finish + "CampaignResult/Rank/Rank1_3"));
			Continue(eSubUI.SU_RACE_RESULT_FINISH, "Finish/goContinueBtn");

			// The server keeps the clear, the coins, the experience and both cards' items.
			InLobby();
			JsonElement after = Account(nickname);
			JsonElement record = after.GetProperty("Stages").GetProperty("10101");
			Assert.True(record.GetProperty("Success").GetBoolean());
			Assert.Equal(1, record.GetProperty("Rank").GetInt32());
			Assert.Equal(before.GetProperty("Gold").GetInt32() + stage.ClearRewardCoinFirst, after.GetProperty("Gold").GetInt32());
			Assert.Equal(Materials(before) + stage.ClearRewardFirstBaseBox + stage.ClearRewardBonusBox, Materials(after));
			Assert.Equal(1, GameManager.Instance.UserData.GetCampaignClearState(10101));
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void TheModeSelectKeepsModesAboveTheLevelLockedAndChapterTwoLockedToANewPlayer()
		{
			GuestInLobby();
			Assert.True(Host.Tap("UIRoot/MainUIRoot/MU_LOBBY(Clone)/Panel_MoveModeSelect/btnModeSelect"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_SELECT_MODE)));
			Host.Run(0.5f);
			// Limit (level 3) and the Grand Prix (level 5) say when they open, and their entries say so when tapped.
			Transform modes = UIManager.Instance.GetCurSubUI().transform.Find("panelScroll_");
			foreach (var (entry, mode, message) in new[] { ("limitRace_", ePlayModeType.Limit, Constants.STR.Msg_NotOpenLimit), ("wgpRace_", ePlayModeType.WGP, Constants.STR.Msg_NotOpenGP) })
			{
				Assert.Equal(string.Format(Constants.STR.OpenConditionLevel, DataManager.GetRV3_ModeTable((int)mode).ModeOpenLevel), modes.Find(entry + "/openCondition").GetComponent<UILabel>().text);
				WaitAndTap(eSubUI.SU_POPUP_SELECT_MODE, "panelScroll_/" + entry);
				Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_OK)));
				Assert.Equal(message, UIManager.Instance.GetCurSubUI().transform.Find("labMsg_").GetComponent<UILabel>().text);
				WaitAndTap(eSubUI.SU_MSGBOX_OK, "BtnOk");
			}
			// The campaign opens on chapter 1; chapter 2's stages stay shut.
			WaitAndTap(eSubUI.SU_POPUP_SELECT_MODE, "panelScroll_/campaignRace_");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CHAPTER_SELECT)));
			Host.Run(1f);
			string chapters = "panelScroll_/grid_/chapterList__";
			Assert.Equal("Chapter 1", UIManager.Instance.GetCurSubUI().transform.Find(chapters + "0/label_ChapterName_").GetComponent<UILabel>().text);
			Assert.True(TapInSubUI(chapters + "1/objOpen_/stageBtnArray__0"));
			Host.Run(1f);
			Assert.True(SubUIIs(eSubUI.SU_POPUP_CHAPTER_SELECT));
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void WithTheBatterySpentARetryOffersARechargeForGems()
		{
			string nickname = InRace();
			RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(10101);
			RV3_EnterResourceTable battery = DataManager.GetRV3_EnterResourceTable((int)eTicketType.Battery);
			// Retries after giving up, each spending the stage's battery, until what is left will not start one.
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			GiveUp();
			while (Battery(Account(nickname)) >= stage.EnterBattery)
			{
				Assert.True(TapInSubUI("Finish/CampaignResult/goFail/BtnRetry"));
				Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
				GiveUp();
			}
			// The recharge costs gems a new player has none of: the game says so and offers its gem shop.
			int left = Battery(Account(nickname));
			Assert.True(TapInSubUI("Finish/CampaignResult/goFail/BtnRetry"));
			WaitAndTap(eSubUI.SU_MSGBOX_TICKETS_REFRESH, "objBtnSet_Continue/BtnContinue");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_YESNO)));
			Assert.Contains(Constants.STR.NeedMoreMsg_Gem, UIManager.Instance.GetCurSubUI().transform.Find("labMsg_").GetComponent<UILabel>().text);
			WaitAndTap(eSubUI.SU_MSGBOX_YESNO, "BtnNo");
			WaitAndTap(eSubUI.SU_MSGBOX_TICKETS_REFRESH, "objBtnSet_Continue/BtnCancel");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH)));
			Assert.Equal(left, Battery(Account(nickname)));
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void TheReplayOfAGivenUpRaceRunsItAgainToItsResult()
		{
			InRace();
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			DriveTo(0.3f);
			GiveUp();
			Assert.True(TapInSubUI("Finish/CampaignResult/goFail/BtnReplay"));
			// The race loads again and plays back as recorded: the player's car drives where it went, and the race ends where it was given up.
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_STAGE) && GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 20f));
			Assert.True(ReplayMgr.Ins.IsReplayMode_);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH), 20f));
			Assert.InRange(PlayerManager.Instance.LocalPlayer.SumRate, 0.25f, 0.35f);
			Continue(eSubUI.SU_RACE_RESULT_FINISH, "Finish/goContinueBtn");
			InLobby();
			Assert.False(ReplayMgr.Ins.IsReplayMode_);
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void TheArrowKeysSteerAndBrakeTheCar()
		{
			InRace();
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f));
			CarController car = PlayerManager.Instance.LocalPlayer;
			Host.HoldKey(KeyCode.RightArrow, true);
			Host.Run(0.5f);
			Assert.True(car.CurrentSteerAngle > 0f);
			Host.HoldKey(KeyCode.RightArrow, false);
			Host.HoldKey(KeyCode.LeftArrow, true);
			Host.Run(0.5f);
			Assert.True(car.CurrentSteerAngle < 0f);
			Host.HoldKey(KeyCode.LeftArrow, false);
			Host.HoldKey(KeyCode.DownArrow, true);
			Host.Run(0.2f);
			Assert.Equal(1f, car.BrakeInput);
			Host.HoldKey(KeyCode.DownArrow, false);
			Host.Run(0.2f);
			Assert.Equal(0f, car.BrakeInput);
			Assert.Empty(Host.Errors);
		}
	}
}
