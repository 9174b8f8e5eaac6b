using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Revolt3.GameServer;
using Revolt3.Mode;
using Revolt3.Player;
using Revolt3.Race;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	/// <summary>
	/// Multiplayer. The engine stand-in is one process-wide scene, so one process holds one game: the second player of a
	/// room is spoken from the test through the game's own packet classes and TCPClient (NetEventHandler's dispatchers,
	/// registered by the game's join, unpack what it receives into its peer's queue).
	/// </summary>
	public class MultiTests
	{
		const string Main = "Main/", Match = "Match/grid_/";

		/// <summary>A new guest's multiplayer main popup, as a user opens it: the lobby's mode select, then its multiplay
		/// button (MultiInfo's answer opens the popup).</summary>
		static void InMultiMain()
		{
			GuestInLobby();
			OpenMultiMain();
		}

		static void OpenMultiMain()
		{
			ShopTests.TapInLobby("bottomBar/btnNext");
			RaceTests.WaitAndTap(eSubUI.SU_POPUP_SELECT_MODE, "BtnMultiRace");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN)));
			Host.Run(0.5f);
		}

		static string SubLabel(string _path) { return UIManager.Instance.GetCurSubUI().transform.Find(_path).GetComponent<UILabel>().text; }

		/// <summary>Runs frames until _done, for at most _seconds of real time (the room server keeps real time).</summary>
		static bool RunUntilReal(Func<bool> _done, double _seconds = 10)
		{
			var clock = Stopwatch.StartNew();
			while (!_done() && clock.Elapsed.TotalSeconds < _seconds)
			{
				Host.Step();
				Thread.Sleep(2);
			}
			return _done();
		}

		/// <summary>The room's other player: a socket of the game's TCPClient; what arrives is unpacked into its queue.</summary>
		sealed class Rival
		{
			public readonly StateObject Peer;
			public readonly List<SocketStream> Received = new List<SocketStream>();

			public Rival()
			{
				var room = Scenes.Server.Room.EndPoint;
				Peer = TCPClient.Connect(room.Address.ToString(), room.Port);
				Assert.True(RunUntilReal(() => Peer.state == PeerState.PEER_STATE_CONNECTED));
			}

			public void Send(SocketStream _packet) { TCPClient.Send(Peer, _packet); }

			public T Await<T>() where T : SocketStream
			{
				Assert.True(RunUntilReal(() =>
				{
					while (Peer.recvQueue.Count > 0) Received.Add(Peer.recvQueue.Dequeue());
					return Received.OfType<T>().Any();
				}), typeof(T).Name);
				T packet = Received.OfType<T>().First();
				Received.Remove(packet);
				return packet;
			}

			public void Join(ulong _uuid, string _nickname)
			{
				var join = new ReqJoinRoomProtocol { uuid = _uuid, nickname = _nickname, totalmoney = 1234, pic_url = "", _NationFlag = "KR" };
				join.carinfo.jointid = 2001;
				join.carinfo.operationLevel = join.carinfo.controlLevel = join.carinfo.tireLevel = 2101;
				join.carinfo.upgradeLevel = 2002;
				join.carinfo.decalSlot = 1;
				join.carinfo.paintInfo[2][3] = 7;
				Send(join);
			}
		}

		/// <summary>The rows a reward list popup made from its item prefab, in order.</summary>
		static List<Transform> Rows()
		{
			return UIManager.Instance.GetCurSubUI().transform.Find("Panel_List/Trans_Parent").Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
		}

		static string RowLabel(Transform _row, string _path) { return _row.Find(_path).GetComponent<UILabel>().text; }

		/// <summary>Opens a reward list from the main's reward panel, waits for its rows and returns them.</summary>
		static List<Transform> OpenRewardList(string _button, eSubUI _list, int _rows)
		{
			Assert.True(TapInSubUI(Main + "Reward/" + _button));
			Assert.True(RunUntil(() => SubUIIs(_list) && Rows().Count == _rows), _list + string.Join("\n", Host.Errors));
			return Rows();
		}

		[Fact]
		public void TheMultiplayerInfoShowsTheSeasonTrackAndTicketsAndBothRewardListsTheirRows()
		{
			InMultiMain();
			var info = MultiMgr.Instance.Info_;
			Assert.Equal(info.TodaySeasonNum.ToString(), SubLabel(Main + "Top/Label_No"));
			Assert.InRange(info.TodaySeasonNum, 1, 7);
			Assert.Equal(("0", "0", "0"), (SubLabel(Main + "Top/Label_CurrentLP"), SubLabel(Main + "Top/Label_TodayLP"), SubLabel(Main + "Top/Label_RaceCount")));
			Assert.True(info.TrackID > 0);
			Assert.Equal(info.Lap.ToString(), SubLabel(Main + "trackInfo_/labLaps_"));
			int tokens = GameManager.Instance.UserData.MyInfo.battery[MyData.Data.eTicketType.Token].Count;
			Assert.Equal(tokens.ToString(), SubLabel(Main + "Label_MatchCount"));

			// The panel's next three LP milestones and the season's top three rewards; each list shows every row.
			var lp = MyData.Data.DataManager.GetRV3_MultiplayLPRewardTables();
			var season = MyData.Data.DataManager.GetRV3_MultiplayRankRewardTables();
			for (int i = 0; i < 3; ++i)
			{
				Assert.Equal(lp[i].LPValue.ToString("###,##0"), SubLabel(Main + "Reward/LPRewards_" + i + "/Label_LP"));
				Assert.Equal(season[i].RankRewardValue.ToString("###,##0"), SubLabel(Main + "Reward/RaceEndsRewards_" + i + "/Label_BP"));
			}
			List<Transform> rows = OpenRewardList("BtnLPRewardList", eSubUI.SU_POPUP_MULTI_LP_REWARD_LIST, lp.Length);
			Assert.Equal(lp.Select(r => (r.LPValue.ToString("###,##0"), r.LPRewardValue.ToString("###,##0"))), rows.Select(r => (RowLabel(r, "Label_LP"), RowLabel(r, "Label_BP"))));
			Assert.True(TapInSubUI("BtnBack"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN)));
			Host.Run(0.5f);

			rows = OpenRewardList("BtnRaceEndsRewardList", eSubUI.SU_POPUP_MULTI_SEASON_REWARD_LIST, season.Length);
			Assert.Equal(("1", "1,000"), (RowLabel(rows[0], "Label_Rank"), RowLabel(rows[0], "Label_BP")));
			Assert.Equal(season.Select(r => r.RankRewardValue.ToString("###,##0")), rows.Select(r => RowLabel(r, "Label_BP")));
			Assert.Equal(string.Format("{0} ~ {1}", season[3].RankStart, season[3].RankEnd), RowLabel(rows[3], "Label_Rank"));
			Assert.True(TapInSubUI("BtnBack"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN)));
			Host.Run(0.5f);
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}

		/// <summary>The main's match: the matching page, the player in the room.</summary>
		static void MatchJoins()
		{
			Assert.True(TapInSubUI(Main + "BtnMatch"));
			Assert.True(RunUntilReal(() => MultiMgr.Instance.State_ == MultiMgr.eSTATE.WaitMatchingRoom && UIManager.Instance.GetCurSubUI().transform.Find("Match").gameObject.activeSelf));
		}

		/// <summary>Back on the matching page, and the time the room server takes to let the player out.</summary>
		static void BackFromMatch()
		{
			Assert.True(TapInSubUI("BtnBack"));
			Assert.True(UIManager.Instance.GetCurSubUI().transform.Find("Main").gameObject.activeSelf);
			RunUntilReal(() => false, 0.5);
		}

		[Fact]
		public void AMatchJoinsTheRoomServerAndBackLeavesTheRoom()
		{
			InMultiMain();
			MatchJoins();

			// Back on the matching page leaves the room: a player who joins next is alone there.
			BackFromMatch();
			var rival = new Rival();
			rival.Join(900001, "Rival");
			Assert.Empty(rival.Await<ResJoinRoomProtocol>().users);
		}

		[Fact]
		public void EachMatchSpendsATokenAndWithNoneLeftTheMatchOffersTheRechargeAfterWhichItJoins()
		{
			RoomServer.ReadyWait = TimeSpan.FromSeconds(10);
			ModeTests.GuestAtLevel(1, account => account["Gem"] = 10);
			OpenMultiMain();
			int tokens = GameManager.Instance.UserData.MyInfo.battery[MyData.Data.eTicketType.Token].Count;
			Assert.True(tokens > 0);
			for (int i = tokens - 1; i >= 0; i--)
			{
				MatchJoins();
				BackFromMatch();
				Assert.Equal(i.ToString(), SubLabel(Main + "Label_MatchCount"));
			}

			// With no token left the match offers the recharge, bought with gems; the next match joins the room.
			int gems = GameManager.Instance.UserData.Gem;
			Assert.True(TapInSubUI(Main + "BtnMatch"));
			RaceTests.WaitAndTap(eSubUI.SU_MSGBOX_TICKETS_REFRESH, "objBtnSet_Continue/BtnContinue");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN)));
			Host.Run(0.5f);
			Assert.Equal(gems - MyData.Data.DataManager.GetRV3_EnterResourceTable(MyData.Data.eTicketType.Token).ERRechargeCostCount, GameManager.Instance.UserData.Gem);
			Assert.True(GameManager.Instance.UserData.MyInfo.battery[MyData.Data.eTicketType.Token].Count > 0);
			MatchJoins();
		}

		/// <summary>The main's car pick: the cargo popup, a car changed to, back on the main that shows it.</summary>
		static void PickCar(int _jointId)
		{
			Assert.True(TapInSubUI(Main + "MyCar/BtnSelectCar"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO)));
			Host.Run(1f);
			Assert.True(TapInSubUI(GarageTests.CargoItem(_jointId)));
			RaceTests.WaitAndTap(eSubUI.SU_POPUP_CARGO_CHANGE, "BtnYes");
			// The cargo popup closes itself once the car is changed.
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN) && GameManager.Instance.UserData.SelectedCarTableData.CarJointID == _jointId));
			Host.Run(0.5f);
			Assert.Equal(GarageTests.CarName(_jointId), SubLabel(Main + "MyCar/myCar_/labCarName_"));
		}

		/// <summary>A guest's match (with the car picked first, if one is given) with a rival who joins: both ready after
		/// the room's wait, the rival comes in and gets the game start.</summary>
		static Rival MatchWithRival(ulong _uuid, int _car = 0)
		{
			RoomServer.ReadyWait = TimeSpan.FromSeconds(1);
			InMultiMain();
			if (_car != 0) PickCar(_car);
			Assert.True(TapInSubUI(Main + "BtnMatch"));
			Assert.True(RunUntilReal(() => MultiMgr.Instance.State_ == MultiMgr.eSTATE.WaitMatchingRoom));
			var rival = new Rival();
			rival.Join(_uuid, "Rival");
			return rival;
		}

		[Fact]
		public void TwoPlayersMeetInARoomAndTheGameStartCarriesEachPlayersPickedCar()
		{
			var rival = MatchWithRival(900002, GarageTests.Buggy);
			string nickname = GameManager.Instance.UserData.Nickname;
			ResJoinRoomProtocol joined = rival.Await<ResJoinRoomProtocol>();
			Assert.Equal(0, joined.error);
			Assert.Equal(nickname, Assert.Single(joined.users)._NickName);
			Assert.Equal(GameManager.Instance.UserData.UUID, joined.users[0].uuid);

			// The game's matching page shows the one who came in.
			Assert.True(RunUntilReal(() => MultiMgr.Instance.UserList.Count == 2));
			Host.Run(1f);
			Assert.Equal("Rival", SubLabel(Match + "UserInfo_1/Info/Label_Name"));

			// Ready after the wait: both come in and the game start carries each player's car as it was packed.
			rival.Await<NotiRoomReadyProtocol>();
			rival.Send(new ReqComeinGame());
			NotiGameStart start = rival.Await<NotiGameStart>();
			Assert.Equal(1, start.error);
			var mine = start.userinfo.Single(u => u.uuid == GameManager.Instance.UserData.UUID);
			Assert.Equal(GarageTests.Buggy, mine.carinfo.jointid);
			var theirs = start.userinfo.Single(u => u.uuid == 900002);
			Assert.Equal((2001, 2002, 7, 1234L, "Rival"), (theirs.carinfo.jointid, theirs.carinfo.upgradeLevel, theirs.carinfo.paintInfo[2][3], theirs.money, theirs.name));
			Assert.True(RunUntilReal(() => MultiMgr.Instance.State_ >= MultiMgr.eSTATE.MatchingEnd));
			Assert.Equal(2, MultiMgr.Instance.UserList.Count);
		}

		/// <summary>A match whose rival comes in and has loaded: the game loads the race, and the room counts its start.</summary>
		static Rival InMultiRace(ulong _uuid)
		{
			var rival = MatchWithRival(_uuid);
			rival.Await<NotiRoomReadyProtocol>();
			rival.Send(new ReqComeinGame());
			rival.Await<NotiGameStart>();
			rival.Send(new ReqLoadCompleted());
			return rival;
		}

		[Fact]
		public void AMultiplayerRaceGivenUpInItsCountdownReturnsToTheMultiplayerPopupWhoseCarPickChangesTheCarAndGoesOnToTheMain()
		{
			InMultiRace(900005);
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_STAGE) && GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.StartCountDown));
			// The room's first start count, which answers the load, arrives.
			RunUntilReal(() => false, 0.5);
			RaceTests.TapHud("gamePadHandler/btnPause");
			Host.Step(25);
			Assert.True(TapInSubUI("grid_/BtnGiveUp"));
			Host.Step(25);
			Assert.True(TapInSubUI("BtnYes"));
			// Back in the lobby the pause popup's multiplay stack opens: the mode select, the WGP class select, the multiplayer popup.
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_LOBBY) && SubUIIs(eSubUI.SU_POPUP_MODE_MULTI)));
			Assert.NotNull(UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_SELECT_WGP_RANK));

			RaceTests.WaitAndTap(eSubUI.SU_POPUP_MODE_MULTI, "BtnCarSelect");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_CARGO_MODE)));
			Host.Run(1f);
			Assert.Equal("01", GarageTests.Popup.Find("bottomMenu_/wwlStart_").GetComponent<uWidgetWithLabel>().text_);
			RaceTests.ChangeCarInPick(GarageTests.Buggy);
			// The car pick's start goes on to the multiplayer main, where the match is.
			RaceTests.WaitAndTap(eSubUI.SU_POPUP_CARGO_MODE, "bottomMenu_/BtnRaceStart");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN)));
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));

			// The give-up left the room, so the next match joins one: a player who comes in finds the player there once.
			Host.Run(0.5f);
			MatchJoins();
			Assert.True(RunUntilReal(() => SubLabel(Match + "UserInfo_0/Info/Label_Name") == GameManager.Instance.UserData.Nickname));
			var rival = new Rival();
			rival.Join(900006, "Rival");
			Assert.Equal(GameManager.Instance.UserData.UUID, Assert.Single(rival.Await<ResJoinRoomProtocol>().users).uuid);
		}

		[Fact]
		public void AMultiplayerRaceRunsFromTheGameStartToItsResultAndBackToTheLobby()
		{
			var rival = InMultiRace(900003);
			// The server counts the start down in real time.
			Assert.True(RunUntilReal(() => MultiMgr.Instance.State_ == MultiMgr.eSTATE.StartRace && GameManager.Instance.RaceManager.GetRaceStep() == eRuleStep.Race, 30), string.Join("\n", Host.Errors));

			// The player's goal reaches the rival; the rival's goal ends the race, whose result MutilRaceEnd pays once.
			RaceTests.DriveTo(MultiMgr.Instance.Info_.Lap + 0.01f);
			NotiGoal goal = rival.Await<NotiGoal>();
			Assert.Equal(GameManager.Instance.UserData.UUID, goal.uuid);
			rival.Send(new ReqGoal { uuid = 900003, rank = 2, lapTime = goal.lapTime + 1000 });
			Assert.True(RunUntilReal(() => SubUIIs(eSubUI.SU_RACE_RESULT_FINISH), 20), string.Join("\n", Host.Errors));
			Host.Run(1f);
			Assert.Equal(1, MultiMgr.Instance.Result.MyRank);
			string nickname = GameManager.Instance.UserData.Nickname;
			Assert.Equal(nickname, GameObject.Find("UIRoot/SubUIRoot/SU_RACE_RESULT_FINISH(Clone)/Finish/Players_0/UserName/Label_Name").GetComponent<UILabel>().text);
			var season = Assert.Single(Account(nickname).GetProperty("MultiSeasons").EnumerateArray());
			Assert.Equal(1, season.GetProperty("Races").GetInt32());
			Assert.Equal(MultiMgr.Instance.Result.MyRewardValue[0].Value, season.GetProperty("Bp").GetInt32());

			Assert.True(TapInSubUI("Finish/goContinueBtn"));
			InLobby();
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_MULTI_MAIN)), UIManager.Instance.GetCurSubUI()?.name);
			// The main shows the season's LP and race count as MultiInfo now answers them.
			int lp = Account(nickname).GetProperty("MultiSeasons")[0].GetProperty("Points").GetInt32();
			Assert.True(lp > 0);
			Assert.True(RunUntil(() => SubLabel(Main + "Top/Label_CurrentLP") == lp.ToString("###,##0")), SubLabel(Main + "Top/Label_CurrentLP"));
			Assert.Equal("1", SubLabel(Main + "Top/Label_RaceCount"));
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}
	}
}
