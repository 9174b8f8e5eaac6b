using System.Globalization;
using System.Linq;
using System.Text.Json;
using MyData.Data;
using Revolt3.Mode;
using Revolt3.Race;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.RaceTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class CampaignProgressTests
	{
		static readonly eSubUI[] Results = { eSubUI.SU_RACE_RESULT_BOX_REWARDS, eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2,
			eSubUI.SU_RACE_RESULT_LEVEL_REWARDS, eSubUI.SU_EFFECT_LEVELUP, eSubUI.SU_RACE_RESULT_FINISH };

		/// <summary>From the lobby (or the screen a lobby guide led to), its guides closed, to the chapter select.</summary>
		static void ToChapterSelect()
		{
			ClosePopups();
			Assert.True(TapInMainUI("objUI_/bottomBar/btnNext"));
			WaitAndTap(eSubUI.SU_POPUP_SELECT_MODE, "panelScroll_/campaignRace_");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CHAPTER_SELECT)));
			Host.Run(1f);
		}

		/// <summary>Taps the stage on its chapter's page of the chapter select (the pages are filled in from the one it opens on).</summary>
		static void TapStage(int _chapter, int _stage)
		{
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CHAPTER_SELECT)));
			Host.Run(0.5f);
			uChapter page = UIManager.Instance.GetCurSubUI().GetComponentsInChildren<uChapter>().Single(c => c.Index_ == _chapter);
			Assert.True(TapInSubUI("panelScroll_/grid_/" + page.name + "/objOpen_/stageBtnArray__" + (_stage - 1)));
		}

		/// <summary>The stage from the chapter select to its finish line, first (an onroad car on dirt after the game's question,
		/// the stage's talk skipped); the result screens follow.</summary>
		static void Win(int _chapter, int _stage)
		{
			TapStage(_chapter, _stage);
			WaitAndTap(eSubUI.SU_POPUP_MODE_CAMPAIGN, "bottomMenu_/BtnRaceStart");
			if (RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_YESNO), 1f))
				WaitAndTap(eSubUI.SU_MSGBOX_YESNO, "BtnYes");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_SCENARIO_RACE) || GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 20f));
			if (SubUIIs(eSubUI.SU_SCENARIO_RACE))
				Assert.True(TapInSubUI("BtnSkip"));
			DriveToTheLine();
		}

		static void DriveToTheLine()
		{
			Assert.True(RunUntil(() => GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 20f));
			DriveTo(GameManager.Instance.CurrentStageTable.LapCount + 0.02f);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_SUCCESS_FAILED)));
		}

		/// <summary>The result screen that comes next after the success board, once it shows.</summary>
		static eSubUI NextResult()
		{
			Assert.True(RunUntil(() => Results.Any(SubUIIs)));
			Host.Run(0.5f);
			return UIManager.Instance.GetCurSubUI().GetUIType();
		}

		/// <summary>Continues through the result screens to the race's board; returns the screens shown.</summary>
		static eSubUI[] ToTheBoard()
		{
			var shown = new System.Collections.Generic.List<eSubUI>();
			for (eSubUI next = NextResult(); ; next = NextResult())
			{
				shown.Add(next);
				if (next == eSubUI.SU_RACE_RESULT_FINISH)
					return shown.ToArray();
				Continue(next, next == eSubUI.SU_EFFECT_LEVELUP ? "btn_" : "ContinueBtn");
				Assert.True(RunUntil(() => !SubUIIs(next)));
			}
		}

		static string Talk(int _scenario, int _line) { return string.Format(DataManager.GetRV3_ScenarioTable_ScenarioID(_scenario)[_line].Talk, GameManager.Instance.UserData.Nickname); }

		/// <summary>Taps through the chapter's talk, checking its first line, back to the chapter select.</summary>
		static void ChapterTalk(int _scenario)
		{
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_SCENARIO_CHAPTER)));
			Host.Run(0.5f);
			Assert.Equal(Talk(_scenario, 0), InSubUI("leftObj_/left_Talk_").GetComponent<UILabel>().text);
			while (SubUIIs(eSubUI.SU_SCENARIO_CHAPTER))
			{
				Assert.True(TapInSubUI("BtnNext"));
				Host.Step();
			}
			Assert.True(SubUIIs(eSubUI.SU_POPUP_CHAPTER_SELECT));
		}

		const string Board = "UIRoot/SubUIRoot/SU_RACE_RESULT_FINISH(Clone)/Finish/CampaignResult/";

		static Transform InSubUI(string _path) { return UIManager.Instance.GetCurSubUI().transform.Find(_path); }

		static int Material(JsonElement _account, int _itemId)
		{
			return _account.GetProperty("Materials").TryGetProperty(_itemId.ToString(CultureInfo.InvariantCulture), out JsonElement count) ? count.GetInt32() : 0;
		}

		[Fact]
		public void ChapterOneClearedStageByStageTalksLevelsUpAtItsBossWhoseSecondWinOffersCardsAndLeavesChapterTwoToLevelFive()
		{
			string nickname = DorsarenInLobby();

			// Stage 1-1 won; the chapter select then opens on the chapter's talk for the first clear.
			ToChapterSelect();
			Win(1, 1);
			ToTheBoard();
			Continue(eSubUI.SU_RACE_RESULT_FINISH, "Finish/goContinueBtn");
			InLobby();
			ToChapterSelect();
			ChapterTalk(DataManager.GetRV3_ScenarioChapterTable(1, 1, eScenarioPosition.Chapter).ScenarioID);

			// Stage 1-2 (dirt); then the boss stage, whose experience raises the level: the level-up effect with the level's rewards.
			Win(1, 2);
			ToTheBoard();
			Continue(eSubUI.SU_RACE_RESULT_FINISH, "Finish/goContinueBtn");
			InLobby();
			ToChapterSelect();
			Assert.Equal(1, GameManager.Instance.UserData.Level);
			Win(1, 3);
			Assert.Equal(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, NextResult());
			Continue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS);
			Assert.Equal(eSubUI.SU_EFFECT_LEVELUP, NextResult());
			Assert.True(RunUntil(() => InSubUI("btn_").gameObject.activeSelf, 5f));
			RV3_UserLevelUpTable level2 = DataManager.GetRV3_UserLevelUpTable(2);
			Assert.Equal("02", InSubUI("labLevel_").GetComponent<UILabel>().text);
			Assert.Equal("+" + level2.RewardValue.ToString("#,0"), InSubUI("rewardMsg__0/msg_/labLabel_").GetComponent<UILabel>().text);
			Assert.Equal(2, Account(nickname).GetProperty("Level").GetInt32());
			Assert.True(TapInSubUI("btn_"));

			// The boss beaten: the board says so and offers the race again (a stage cleared once is not entered from the select again).
			Assert.Equal(eSubUI.SU_RACE_RESULT_FINISH, NextResult());
			Assert.Equal("WIN", Label(Board + "Rank/Rank4_8"));
			Assert.True(Account(nickname).GetProperty("Stages").GetProperty("10103").GetProperty("Success").GetBoolean());
			Assert.True(TapInSubUI("Finish/CampaignResult/goSuccess/objBtnRetry_"));
			DriveToTheLine();

			// A second clear: three cards; the first pick is the card the race paid, another costs gems through ChoiceRndItem.
			Assert.Equal(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, NextResult());
			const string Card = "Panel_RewardCard_{0}/Reward_{0}/";
			System.Func<int, bool> open = card => InSubUI(string.Format(Card, card) + "Btn").GetComponent<MyUIButton>().enabled;
			Assert.True(RunUntil(() => open(1), 10f));
			ResultReward paid = CampaignMgr.Instance.Result.LotteryReward.Reward[0];
			Assert.True(TapInSubUI(string.Format(Card, 1) + "Btn"));
			Assert.True(RunUntil(() => open(0) && InSubUI("ContinueBtn").gameObject.activeSelf, 5f));
			Assert.Equal(GameManager.GetString(DataManager.GetRV3_ItemTable(paid.Index).MaterialName), InSubUI(string.Format(Card, 1) + "ItemInfo/Label_Name").GetComponent<UILabel>().text);
			Assert.Equal(Constants.GlobalWeight_INT.SecondLotteryCost.ToString("N0"), InSubUI("Panel_RewardCard_0/OneMoreIcon_0/OneMoreValue_0").GetComponent<UILabel>().text);
			JsonElement before = Account(nickname);
			Assert.True(TapInSubUI(string.Format(Card, 0) + "Btn"));
			WaitAndTap(eSubUI.SU_MSGBOX_YESNO, "BtnYes");
			// The last card is then offered at the third price.
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2) && open(2) && !open(0), 5f));
			Assert.Equal(Constants.GlobalWeight_INT.ThirdLotteryCost.ToString("N0"), InSubUI("Panel_RewardCard_2/OneMoreIcon_2/OneMoreValue_2").GetComponent<UILabel>().text);
			ResultReward bought = CampaignMgr.Instance.Result.LotteryReward.Reward[1];
			JsonElement after = Account(nickname);
			Assert.Equal(before.GetProperty("Gem").GetInt32() - Constants.GlobalWeight_INT.SecondLotteryCost, after.GetProperty("Gem").GetInt32());
			Assert.Equal(Material(before, bought.Index) + bought.Value, Material(after, bought.Index));
			Assert.Equal(Material(after, bought.Index), GameManager.Instance.UserData.GetInvenCount(bought.Index));
			Assert.Equal(GameManager.GetString(DataManager.GetRV3_ItemTable(bought.Index).MaterialName), InSubUI(string.Format(Card, 0) + "ItemInfo/Label_Name").GetComponent<UILabel>().text);

			// On to the board; the boss's parting talk, then the chapter's closing talk, and chapter 2's first stage, open in the
			// select, asks for its level when started.
			Assert.True(TapInSubUI("ContinueBtn"));
			Assert.Equal(new[] { eSubUI.SU_RACE_RESULT_LEVEL_REWARDS, eSubUI.SU_RACE_RESULT_FINISH }, ToTheBoard());
			Continue(eSubUI.SU_RACE_RESULT_FINISH, "Finish/goContinueBtn");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_SCENARIO_RACE)));
			Host.Run(0.5f);
			Assert.Equal(Talk(DataManager.GetRV3_ScenarioChapterTable(1, 3, eScenarioPosition.RaceEnd).ScenarioID, 0), InSubUI("talk_").GetComponent<UILabel>().text);
			Assert.True(TapInSubUI("BtnSkip"));
			InLobby();
			ToChapterSelect();
			ChapterTalk(DataManager.GetRV3_ScenarioChapterTable(1, 3, eScenarioPosition.Chapter).ScenarioID);
			int battery = Battery(Account(nickname));
			TapStage(2, 1);
			WaitAndTap(eSubUI.SU_POPUP_MODE_CAMPAIGN, "bottomMenu_/BtnRaceStart");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_OK)));
			Assert.Equal(GameManager.GetEnumString(NetworkManager.HttpResult.ERR_NOT_ENTER_CAMPAING_LEVEL.ToString()), InSubUI("labMsg_").GetComponent<UILabel>().text);
			Assert.Equal(battery, Battery(Account(nickname)));
			Assert.Empty(Host.Errors);
		}
	}
}
