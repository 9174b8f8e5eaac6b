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
			Assert.Equal(eRuleStep.StartCountDown, GameManager.Instance.RaceManager.GetRaceStep());
		}

		static void WaitAndTap(eSubUI _popup, string _path)
		{
			Assert.True(RunUntil(() => SubUIIs(_popup)), _popup.ToString());
			Host.Run(0.5f);
			Assert.True(TapInSubUI(_path), _path);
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
		public static void DriveTo(float _laps)
		{
			CarController car = PlayerManager.Instance.LocalPlayer;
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

		static int Battery(JsonElement _account) { return _account.GetProperty("Batteries").GetProperty(((int)eTicketType.Battery).ToString()).GetProperty("Count").GetInt32(); }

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
	}
}
