using System.Linq;
using System.Text.Json;
using MyData.Data;
using Revolt3.Car;
using Revolt3.Race;
using Revolt3.Race.Item;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.RaceTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	/// <summary>The rules races rest on, checked through a race as the game runs it (the tests move the cars, as driving would).</summary>
	public class RaceRuleTests
	{
		static void UntilRace() { Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 10f)); }

		static CarController[] Cars()
		{
			var cars = new System.Collections.Generic.List<CarController>();
			for (int i = 0; GameManager.Instance.RaceManager.GetRaceInfo(i) != null; i++) cars.Add(GameManager.Instance.RaceManager.GetRaceInfo(i).GetComponent<CarController>());
			return cars.ToArray();
		}

		/// <summary>An item box table with these weights (in roll order, firework to nitro fuel) out of _max.</summary>
		static RV3_ItemProbTable Table(int[] _w, int _max)
		{
			return new RV3_ItemProbTable(0, "", 1, 1f, _w[0], _w[1], _w[2], _w[3], _w[4], _w[5], _w[6], _w[7], _w[8], _w[9], _max);
		}

		[Fact]
		public void CarsRankByLapsThenDistanceAndFinishInTheOrderTheyCrossTheLine()
		{
			string nickname = InRace();
			UntilRace();
			CarController me = PlayerManager.Instance.LocalPlayer;
			CarController[] others = Cars().Where(c => c != me).OrderBy(c => c.RaceInfo.Ranking).ToArray();
			// On the grid the player is last; half a lap on, first; a lap on, on lap 2 (the HUD counts from 1).
			Assert.Equal(others.Length + 1, me.RaceInfo.Ranking);
			DriveTo(0.5f);
			Host.Step();
			Assert.Equal(1, me.RaceInfo.Ranking);
			DriveTo(1.1f);
			Assert.Equal(1, me.Lap);
			// The others drive the two laps first and finish in the order they cross; the player finishes last, out of the mission's places.
			RV3_CampaignModeTable stage = DataManager.GetRV3_CampaignModeTable(10101);
			for (int i = 0; i < others.Length; i++) DriveTo(others[i], stage.LapCount + 0.02f);
			Assert.Equal(new[] { 1, 2, 3 }, others.Select(c => c.RaceInfo.FinalRanking).ToArray());
			DriveTo(stage.LapCount + 0.02f);
			Assert.Equal(4, me.RaceInfo.FinalRanking);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED)));
			Assert.True(UIManager.Instance.GetCurSubUI().transform.Find("goFailed").gameObject.activeSelf);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH)));
			Host.Run(0.5f);
			Assert.Equal("4", Label("UIRoot/SubUIRoot/SU_RACE_RESULT_FINISH(Clone)/Finish/CampaignResult/Rank/Rank1_3"));
			JsonElement record = Account(nickname).GetProperty("Stages").GetProperty("10101");
			Assert.False(record.GetProperty("Success").GetBoolean());
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheItemRollFollowsTheWeightsOfTheTableForTheRank()
		{
			InRace(true);
			UntilRace();
			ItemController items = PlayerManager.Instance.LocalPlayer.GetComponentInChildren<ItemController>();
			// A table whose only weight is one item's always gives that item; weights short of the total fall back to nitro fuel.
			Base.TYPE[] types = { Base.TYPE.FireWork, Base.TYPE.WaterBomb, Base.TYPE.Star, Base.TYPE.PowerRocket, Base.TYPE.ShockWave, Base.TYPE.ElectroPulse, Base.TYPE.IceBullet, Base.TYPE.Butter, Base.TYPE.Shield, Base.TYPE.NitroFuel };
			for (int i = 0; i < types.Length; i++)
			{
				int[] weights = new int[types.Length];
				weights[i] = 5;
				items.SetRandomItem(Table(weights, 5));
				Assert.Equal(types[i], items.ItemType);
			}
			items.SetRandomItem(Table(new int[types.Length], 5));
			Assert.Equal(Base.TYPE.NitroFuel, items.ItemType);
			// A box rolls from the first table for the leader and from the rank's share of the field for the others.
			ItemBoxZone box = MapManager.Instance.GetItemBox()[0];
			int field = GameManager.Instance.RaceManager.MaxPlayer;
			Assert.Equal(2000, box.GetTable(1).ID);
			Assert.Equal(Enumerable.Range(2000, 6).First(id => 1f <= DataManager.GetRV3_ItemProbTable(id).CurrentRankRate), box.GetTable(field).ID);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void AnAICarUsesTheItemItHolds()
		{
			InRace(true);
			UntilRace();
			CarController ai = Cars().First(c => c.ControlType == CarInfo.Control.AI);
			ItemControllerForAI items = ai.GetComponentInChildren<ItemControllerForAI>();
			// Given a star, the AI uses it within its cool times at its table's rate.
			items.SetRandomItem(Table(new[] { 0, 0, 1, 0, 0, 0, 0, 0, 0, 0 }, 1));
			Assert.Equal(Base.TYPE.Star, items.ItemType);
			Assert.True(RunUntil(() => !items.IsHaveItem(), 30f));
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void AStartBoosterTappedBeforeTheLightsGivesNothing()
		{
			InRace();
			Assert.True(uStage.UI.StartBoosterTiming < 0f);
			RaceTests.TapHud("countdownHandler/tw_StartBooster");
			Host.Step(2);
			Assert.False(PlayerManager.Instance.LocalPlayer.IsTorqueState(TorqueController.TorqueType.StartBooster));
			// The button is gone for this start.
			Assert.Null(GameObject.Find("UIRoot/MainUIRoot/MU_STAGE(Clone)/handler_/countdownHandler/tw_StartBooster"));
			UntilRace();
			Host.Run(1f);
			Assert.True(GameObject.Find("UIRoot/MainUIRoot/MU_STAGE(Clone)/handler_/effectCam_/ef_startBoosterResult__2").activeSelf);
			Assert.Empty(Host.Errors);
		}
	}
}
