using System.Globalization;
using System.Linq;
using MyData.Data;
using Boomlagoon.JSON;
using Revolt3.User;
using Revolt3.Web;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.LoginTests;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class LobbyPopupTests
	{
		#region Helpers
		/// <summary>Taps the lobby child at _path (under objUI_), then waits for the popup it opens.</summary>
		static void OpenFromLobby(string _path, eSubUI _popup)
		{
			Assert.True(Host.Tap(LobbyPath(_path)), _path);
			WaitFor(_popup);
		}

		static string LobbyPath(string _path) { return "UIRoot/MainUIRoot/" + UIManager.Instance.GetCurMainUI().name + "/objUI_/" + _path; }

		/// <summary>Taps the child at _path of the popup on top (a part written name[n] is the n-th of that name), then waits for _next on top.</summary>
		static void Tap(string _path, eSubUI _next)
		{
			Assert.True(Host.Tap(PopupPath(_path)), _path);
			WaitFor(_next);
		}

		/// <summary>Waits for _popup on top (SU_NONE: no popup left), and lets it open.</summary>
		static void WaitFor(eSubUI _popup)
		{
			Assert.True(RunUntil(() => _popup == eSubUI.SU_NONE ? UIManager.Instance.GetCurSubUI() == null : SubUIIs(_popup)), _popup.ToString());
			Host.Run(0.5f);
		}

		static string PopupPath(string _path)
		{
			Transform popup = UIManager.Instance.GetCurSubUI().transform;
			return "UIRoot/" + popup.parent.name + "/" + popup.name + "/" + _path;
		}

		static T InPopup<T>(string _path) where T : Component { return UIManager.Instance.GetCurSubUI().transform.Find(_path).GetComponent<T>(); }

		static string PopupLabel(string _path) { return InPopup<UILabel>(_path).text; }

		/// <summary>Sends a game request as the game's client does (HttpController, with the session's token) and waits for the answer.</summary>
		static JSONObject Request(HttpRequest _request)
		{
			int err = -1;
			JSONObject answer = null;
			HttpController.Instance.Send(_request, new Listener((_err, _json) => { err = _err; answer = _json; }), false);
			Assert.True(RunUntil(() => err >= 0));
			Assert.Equal((int)NetworkManager.HttpResult.OK, err);
			return answer;
		}

		/// <summary>Stands in for a campaign race won on the stage: the race's start and end requests.</summary>
		static void WinRace(int _stageId)
		{
			var http = new HttpBase();
			Request(http.RaceStart(_stageId, 0, 0, 0));
			Request(http.RaceEnd(_stageId, new SingleParam[0], 60000, 1, true, false, 1000f));
		}

		/// <summary>Stands in for a class D grand prix race finished in _lapTime ms: the race's info, start and end requests.</summary>
		static void FinishGrandPrixRace(int _lapTime)
		{
			var http = new HttpBase();
			JSONObject info = Request(http.IGPInfo(eCarRankType.D.ToString()));
			int stage = (int)info.GetObject("gpmode").GetNumber("id");
			string key = info.GetString("key");
			Request(http.IGPStart(stage, 0, key));
			Request(http.IGPRaceEnd(stage, 1000f, _lapTime, key, (int)eCarRankType.D));
		}
		#endregion

		[Fact]
		public void OptionsSetVolumesPushLanguageAndControlsKeptAcrossARestartAndTheAboutMenuLeadsBack()
		{
			string data = GuestInLobby();
			string english = LobbyLabel("carInfo/labName_");
			OpenFromLobby("topBar/btnOption", eSubUI.SU_POPUP_OPTION);
			Assert.True(Host.Drag(PopupPath("optionMenu_/audioSet_/sliderMusicVolume_"), 0.3f));
			Assert.True(Host.Drag(PopupPath("optionMenu_/audioSet_/sliderEffectsVolume_"), 0.6f));
			Tap("optionMenu_/btnNotify_", eSubUI.SU_POPUP_OPTION);
			Assert.Equal(GameManager.GetString(Constants.STR.ControllerOff), PopupLabel("optionMenu_/btnNotify_/labMsg_"));
			Assert.False(GCM.GetNotificationsEnabled());

			Tap("topMenu__1", eSubUI.SU_POPUP_OPTION);
			Tap("controlMenu_/panelScroll_/objPrefab_(Clone)[" + (int)ControlInfo.TYPE.TiltA + "]", eSubUI.SU_POPUP_OPTION);
			Assert.Equal(ControlInfo.TYPE.TiltA, GameManager.Instance.OptionInfo.Control.Type);
			Tap("topMenu__3", eSubUI.SU_POPUP_OPTION);
			Tap("helpMenu_/item__1", eSubUI.SU_POPUP_OPTION);
			Assert.Equal(Constants.STR.CarUpgrade, PopupLabel("helpMenu_/helpValue_/labTitle_"));

			Tap("topMenu__2", eSubUI.SU_POPUP_OPTION);
			Tap("aboutMenu_/grid_/btnFeedback", eSubUI.SU_POPUP_OPTION);
			Assert.Contains(Host.Log, l => l.StartsWith("[Host] OpenURL https://www.facebook.com/"));
			Tap("aboutMenu_/grid_/btnPolicy", eSubUI.SU_POPUP_AGREEMENT);
			Tap("agreement_/BtnOk", eSubUI.SU_POPUP_OPTION);
			Assert.True(Host.Tap(PopupPath("aboutMenu_/grid_/btnCredits")));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_CREDIT)));
			Host.Run(1f);
			Assert.True(Host.Tap("UIRoot/MainUIRoot/MU_CREDIT(Clone)/BtnClose"));
			InLobby();

			OpenFromLobby("topBar/btnOption", eSubUI.SU_POPUP_OPTION);
			Tap("optionMenu_/btnLanguage", eSubUI.SU_POPUP_SELECT_LANGUAGE);
			Assert.Equal("한국어", PopupLabel("grid_/objPrefab_(Clone)/btn2/labBtn"));
			Assert.True(TapInSubUI("grid_/objPrefab_(Clone)/btn2"));
			InLobby();
			string korean = LobbyLabel("carInfo/labName_");
			Assert.NotEqual(english, korean);
			Assert.Equal(GameManager.GetString(GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarBodyName), korean);

			Boot(data);
			InLobby();
			Assert.Equal(korean, LobbyLabel("carInfo/labName_"));
			Assert.Equal(0.3f, SoundMgr.Instance.bgmVolume);
			Assert.Equal(0.6f, SoundMgr.Instance.soundVolume);
			Assert.Equal(ControlInfo.TYPE.TiltA, GameManager.Instance.OptionInfo.Control.Type);
			Assert.Empty(Host.Errors);
		}

		/// <summary>Sends a coupon code from the coupon popup and answers the message box it brings; returns its message.</summary>
		static string SendCoupon(string _code)
		{
			Assert.True(TypeInSubUI("inputCode_", _code));
			Tap("BtnOk", eSubUI.SU_MSGBOX_OK);
			string message = PopupLabel("labMsg_");
			Tap("BtnOk", eSubUI.SU_POPUP_COUPON);
			return message;
		}

		[Fact]
		public void OnAKoreanPhoneACouponFromTheAboutMenuIsMailedOnceAndAnUnknownCodeIsRefused()
		{
			string data = GuestInLobby();
			CultureInfo culture = CultureInfo.CurrentCulture;
			try
			{
				// The about menu offers coupons in Korea (GameManager.myNation, from the phone's locale).
				CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
				Boot(data);
				InLobby();
				ClosePopups();
			}
			finally { CultureInfo.CurrentCulture = culture; }
			int mails = GameManager.Instance.UserData.newMailCount_;
			OpenFromLobby("topBar/btnOption", eSubUI.SU_POPUP_OPTION);
			Tap("topMenu__2", eSubUI.SU_POPUP_OPTION);
			Tap("aboutMenu_/grid_/btnCoupon", eSubUI.SU_POPUP_COUPON);

			Assert.Equal(GameManager.GetEnumString("ERR_NOT_COUPON"), SendCoupon("NOSUCHCODE"));
			Assert.Equal(Constants.STR.VP_ReceiveEventItem_Success_Msg, SendCoupon("revolt3"));
			Assert.Equal(Constants.STR.VP_ReceiveEventItem_Success_Msg, SendCoupon("RACER"));
			Assert.Equal(GameManager.GetEnumString("ERR_USED_COUPON"), SendCoupon("REVOLT3"));
			Assert.Equal(mails + 2, GameManager.Instance.UserData.newMailCount_);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheProfileChangesTheNicknameBindsDorsarenAndFacebookAndLogsOut()
		{
			GuestInLobby();
			OpenFromLobby("topBar/profile_", eSubUI.SU_POPUP_MYINFO);
			Tap("userInfo_/btnNickname", eSubUI.SU_POPUP_NAMESETTING);
			// An empty name offers only Cancel.
			Assert.True(TypeInSubUI("inputName", "Speedy"));
			Assert.True(TypeInSubUI("inputName", ""));
			Assert.False(Host.Tap(PopupPath("objSaveBtn_")));
			Assert.True(TypeInSubUI("inputName", "Speedy"));
			Tap("objSaveBtn_", eSubUI.SU_POPUP_MYINFO);
			Host.Run(1f);
			Assert.Equal("Speedy", LobbyLabel("topBar/profile_/labName_"));

			Tap("social_/ralvanex_", eSubUI.SU_MSGBOX_OK_SUB);
			Tap("BtnOk", eSubUI.SU_POPUP_PROFILE_REGISTRATION);
			Assert.True(TypeInSubUI("userName_", "SpeedyRacer"));
			Assert.True(TypeInSubUI("userEmail_", "speedy@example.com"));
			Assert.True(TypeInSubUI("goPassword_/userPassword_", "secret12"));
			Tap("BtnYes", eSubUI.SU_POPUP_MYINFO);
			Assert.Equal(Constants.STR.Social_LoggedIn, PopupLabel("social_/ralvanex_/labMsgLogin_"));
			Tap("social_/facebook_", eSubUI.SU_MSGBOX_OK);
			Tap("BtnOk", eSubUI.SU_POPUP_MYINFO);
			Assert.True(FaceBookMgr.IsLoggedIn);
			Assert.Equal(Constants.STR.Social_LoggedIn, PopupLabel("social_/facebook_/labMsgLogin_"));
			Assert.Equal("SpeedyRacer", LobbyLabel("topBar/profile_/labName_"));

			Assert.True(TapInSubUI("userInfo_/btnLogout"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_LOGIN_SNS)));
			Assert.Equal(eMainUI.MU_LOADLOBBY, UIManager.Instance.GetCurMainUI().GetUIType());
			Assert.Empty(Host.Errors);
		}

		static int Coins() { return int.Parse(LobbyLabel("topBar/moneyBar_/labCoin_"), NumberStyles.AllowThousands, CultureInfo.InvariantCulture); }

		[Fact]
		public void ANewAccountsWelcomeMailIsAcceptedOneByOneAndAllAtOnceButTheGiftCardStaysForTheDraw()
		{
			GuestInLobby();
			OpenFromLobby("topBar/btnNotice", eSubUI.SU_POPUP_MAIL);
			const string grid = "stashMenu_/scrollView_/grid_/";
			Assert.Equal(string.Format(Constants.STR.Mail_Delete_Day, 30), PopupLabel(grid + "PostItem 0/labRemainTime_"));
			Assert.Equal("X 1,000", PopupLabel(grid + "PostItem 0/labRewardCount_"));
			int coins = Coins();
			int iron = GameManager.Instance.UserData.Inven.TryGetValue(11001, out User.Data.Item item) ? item.Count : 0;

			Tap(grid + "PostItem 0/btnAccept", eSubUI.SU_POPUP_MAIL);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath(grid + "PostItem 0")) == null));
			Host.Run(1f);
			Assert.Equal(coins + 1000, Coins());

			Tap("stashMenu_/btnAcceptAll", eSubUI.SU_POPUP_MAIL);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath(grid + "PostItem 1")) == null));
			Assert.Equal(iron + 5, GameManager.Instance.UserData.Inven[11001].Count);
			// A VIP gift card is drawn from its own accept button (the exclusive-items result), so accepting all leaves it.
			Assert.Equal("icon-VipCard1", InPopup<UISprite>(grid + "PostItem 2/iconVipReward_").spriteName);
			Assert.Equal(1, GameManager.Instance.UserData.newMailCount_);
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheDayOpensWithItsAttendanceRewardAndFinishedEventChallengesAreClaimedOneAndAll()
		{
			SignIn();
			Assert.True(TapInSubUI("selectLogin_/guestLoginBtn_"));
			WaitFor(eSubUI.SU_MSGBOX_YESNO);
			Assert.True(TapInSubUI("BtnYes"));
			InLobby();
			WaitFor(eSubUI.SU_POPUP_DAILYREWARD);
			Assert.Equal("1", PopupLabel("label_CheckNum"));
			WaitFor(eSubUI.SU_POPUP_DAILYREWARD_RESULT);
			RV3_AttendanceTable day1 = DataManager.GetRV3_AttendanceTables()[0];
			Assert.Contains(((int)day1.RewardValue).ToString("N0"), PopupLabel("msg_"));
			ToNewCarShowroom();
			LeaveNewCarShowroom();

			WinRace(10101);
			WinRace(10103);
			int gems = GameManager.Instance.UserData.Gem;
			OpenFromLobby("topBar/btnChallenge", eSubUI.SU_POPUP_DAILYMISSION);
			Tap("menu__1", eSubUI.SU_POPUP_DAILYMISSION);
			const string items = "eventMenu_/scrollView_/grid_/objPrefab_(Clone)";
			// The third challenge (ten races) is not finished: its claim button takes no tap.
			Assert.False(Host.Tap(PopupPath(items + "[2]/btnSuccess_")));
			Tap(items + "[0]/btnSuccess_", eSubUI.SU_POPUP_DAILYMISSION);
			Assert.True(RunUntil(() => InPopup<Transform>(items + "/objCompletion_").gameObject.activeSelf));
			Tap("eventMenu_/btnAcceptAll", eSubUI.SU_POPUP_DAILYMISSION);
			Assert.True(RunUntil(() => GameManager.Instance.UserData.newChallengeCount_ == 0));
			Assert.Equal(2, GameObject.Find(PopupPath("eventMenu_/scrollView_/grid_")).GetComponentsInChildren<Transform>().Count(t => t.name == "objCompletion_" && t.gameObject.activeSelf));
			RV3_EventChallangeTable first = DataManager.GetRV3_EventChallangeTable(1);
			Assert.Equal(gems + first.RewardCount1, GameManager.Instance.UserData.Gem);
			Assert.Empty(Host.Errors);
		}

		/// <summary>From the lobby's friends panel, searches a player by nickname; the search tab is on top after it.</summary>
		static void SearchFriend(string _nickname)
		{
			OpenFromLobby("leaderboard/btnSearch", eSubUI.SU_POPUP_FRIEND);
			Tap("topMenu_1", eSubUI.SU_POPUP_FRIEND);
			Tap("SearchReady/btnDorsaren", eSubUI.SU_POPUP_FRIEND);
			Assert.True(TypeInSubUI("SearchBar/NewSearchFirend", _nickname));
			Assert.True(TapInSubUI("SearchBar/btnSearch"));
			Host.Run(1f);
		}

		/// <summary>A new player on a new device, who invites _nickname to be friends.</summary>
		static void InviteFriend(string _nickname)
		{
			GuestInLobby();
			SearchFriend(_nickname);
			Tap("ScrollView/item/btnSearch", eSubUI.SU_POPUP_FRIEND);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath("ScrollView/item")) == null));
		}

		[Fact]
		public void FriendsAreSearchedInvitedAcceptedOneAndAllShownInTheLobbyAndDeleted()
		{
			string data = GuestInLobby();
			string me = LobbyLabel("topBar/profile_/labName_");
			InviteFriend(me);
			string first = LobbyLabel("topBar/profile_/labName_");
			// An unknown name finds nobody.
			SearchFriend("NoSuchRacer");
			WaitFor(eSubUI.SU_MSGBOX_OK);
			Assert.Equal(GameManager.GetEnumString("ERR_USER_SEARCH_NOT_FOUND"), PopupLabel("labMsg_"));
			InviteFriend(me);
			string second = LobbyLabel("topBar/profile_/labName_");

			Boot(data);
			InLobby();
			ClosePopups();
			OpenFromLobby("leaderboard/btnSearch", eSubUI.SU_POPUP_FRIEND);
			Tap("topMenu_2", eSubUI.SU_POPUP_FRIEND);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath("ScrollView/item(Clone)")) != null));
			string[] names = { PopupLabel("ScrollView/item/Info/Label_Name"), PopupLabel("ScrollView/item(Clone)/Info/Label_Name") };
			Assert.Equal(new[] { first, second }.OrderBy(n => n), names.OrderBy(n => n));
			Tap("ScrollView/item/btnWait/btnAccept", eSubUI.SU_POPUP_FRIEND);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath("ScrollView/item(Clone)")) == null));
			Tap("AllAcceptBtn", eSubUI.SU_POPUP_FRIEND);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath("ScrollView/item")) == null));
			Tap("topMenu_1", eSubUI.SU_POPUP_FRIEND);
			Tap("SearchReady/btnDorsaren", eSubUI.SU_POPUP_FRIEND);
			Assert.True(TypeInSubUI("SearchBar/NewSearchFirend", first));
			Tap("SearchBar/btnSearch", eSubUI.SU_MSGBOX_OK);
			Assert.Equal(GameManager.GetEnumString("ERR_ALREADY_FRIEND"), PopupLabel("labMsg_"));
			Tap("BtnOk", eSubUI.SU_POPUP_FRIEND);
			Tap("topMenu_0", eSubUI.SU_POPUP_FRIEND);
			Assert.Equal(names, new[] { PopupLabel("ScrollView/item/Info/Label_Name"), PopupLabel("ScrollView/item(Clone)/Info/Label_Name") });
			Tap("ScrollView/item(Clone)/btnFriend/btnDelete", eSubUI.SU_MSGBOX_YESNO);
			Tap("BtnYes", eSubUI.SU_POPUP_FRIEND);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath("ScrollView/item(Clone)")) == null));
			Assert.Equal(names[0], PopupLabel("ScrollView/item/Info/Label_Name"));

			// Facebook friends to invite: the Facebook stand-in has none.
			Tap("topMenu_1", eSubUI.SU_POPUP_FRIEND);
			Tap("FaceBookBtn", eSubUI.SU_MSGBOX_YESNO);
			Tap("BtnYes", eSubUI.SU_POPUP_INVITE_FB_FRIEND);
			Assert.Null(GameObject.Find(PopupPath("ScrollView/Trans_Parent/item")));
			Tap("BtnClose", eSubUI.SU_POPUP_FRIEND);
			Tap("BtnClose", eSubUI.SU_NONE);

			Boot(data);
			InLobby();
			ClosePopups();
			Assert.Equal(string.Format(Constants.STR.Friends_Total, 1, Constants.Total_Friends_Count), LobbyLabel("leaderboard/labFriendCount_"));
			Assert.True(Host.Tap(LobbyPath("leaderboard/btnOpen")));
			Assert.True(Host.Tap(LobbyPath("leaderboard/scrollView_/item")));
			Assert.True(RunUntil(() => GameObject.Find(LobbyPath("leaderboard/friendInfo_/panel")) != null));
			Assert.Equal(names[0], LobbyLabel("leaderboard/friendInfo_/panel/labFriendName_"));
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheRankingListsTodaysTimesAndTheSeasonsPointsByClass()
		{
			GuestInLobby();
			string slower = LobbyLabel("topBar/profile_/labName_");
			FinishGrandPrixRace(70000);
			GuestInLobby();
			string faster = LobbyLabel("topBar/profile_/labName_");
			FinishGrandPrixRace(65000);

			// As the grand prix popup's leaderboard button opens it, on the class of its race.
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_RANKING, new uRankingMain.Value(Revolt3.UI.Ranking.eTAB_TYPE.D_CLASS));
			WaitFor(eSubUI.SU_POPUP_RANKING);
			const string rows = "top/rankListMain/Panel_List/List/";
			Assert.True(RunUntil(() => PopupLabel(rows + "Slot01/UserName/Label_Name") == faster));
			Assert.Equal(slower, PopupLabel(rows + "Slot02/UserName/Label_Name"));
			Assert.Equal("01:05.00", PopupLabel(rows + "Slot01/Label_LapTime"));
			Assert.Equal(Constants.STR.WGPRank_D, PopupLabel("top/rankSelectBtn/labSelected_"));
			Assert.Equal(Constants.STR.TODAY_RANKING, PopupLabel("top/Label_LearderboardTitle"));

			Tap("top/tabSeason", eSubUI.SU_POPUP_RANKING);
			Assert.True(RunUntil(() => PopupLabel("top/Label_LearderboardTitle") == Constants.STR.SEASON_RANKING));
			Assert.Equal(RV3Tools.WGPPointPerRace().ToString("N0"), PopupLabel(rows + "Slot02/Label_LP"));
			Tap("top/tabB", eSubUI.SU_POPUP_RANKING);
			Assert.True(RunUntil(() => GameObject.Find(PopupPath(rows + "Slot01")) == null));
			Assert.Equal(Constants.STR.WGPRank_B, PopupLabel("top/rankSelectBtn/labSelected_"));
			Assert.Empty(Host.Errors);
		}

		/// <summary>Sends OnClick to the lobby's button at _path, which the lobby keeps hidden (uTopBar.Awake hides the free-watch
		/// menu and the more-games corner), as a tap on it would.</summary>
		static void ClickHidden(string _path)
		{
			UIManager.Instance.GetCurMainUI().transform.Find("objUI_/" + _path).gameObject.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Presses and releases the device's back key (a button works on its release).</summary>
		static void PressBack()
		{
			Host.PressKey(KeyCode.Escape);
			Host.Run(0.1f);
		}

		[Fact]
		public void NoAdIsEverReadyMoreGamesPayOnceASharePostsTheScreenAndTheBackKeyAsksBeforeExit()
		{
			GuestInLobby();
			int coins = Coins();
			ClickHidden("topBar/freeWatch_/objMenu_/btnFreeCoinVideo");
			ClickHidden("topBar/freeWatch_/objMenu_/btnFreeGemVideo");
			Host.Run(1f);
			Assert.Null(UIManager.Instance.GetCurSubUI());
			Assert.Equal(coins, Coins());
			Assert.Equal(0, GameManager.Instance.UserData.AdsInfo_.rewardCoinCount);

			int gems = GameManager.Instance.UserData.Gem;
			ClickHidden("topBar/with_moregames/btnMoreGames");
			WaitFor(eSubUI.SU_POPUP_MOREGAMES);
			RV3_ADTable[] games = DataManager.GetRV3_ADTables();
			Assert.Equal(GameManager.GetString(games[1].StringID), PopupLabel("grid_/Game 1/labName_"));
			Tap("grid_/Game 0", eSubUI.SU_POPUP_MOREGAMES);
			Assert.True(RunUntil(() => GameManager.Instance.UserData.Gem == gems + games[0].RewardGem));
			Tap("grid_/Game 0", eSubUI.SU_POPUP_MOREGAMES);
			Host.Run(1f);
			Assert.Equal(gems + games[0].RewardGem, GameManager.Instance.UserData.Gem);
			Tap("BtnClose", eSubUI.SU_NONE);

			// A guest's first share binds Facebook and posts the screen; the share after it posts it again.
			Assert.True(Host.Tap(LobbyPath("btnShowroom")));
			string share = "UIRoot/MainUIRoot/MU_LOBBY(Clone)/objShowroom_/btnShare";
			Assert.True(Host.Tap(share));
			WaitFor(eSubUI.SU_MSGBOX_YESNO);
			Tap("BtnYes", eSubUI.SU_MSGBOX_OK);
			Assert.True(FaceBookMgr.IsLoggedIn);
			Assert.Equal(Constants.STR.FBShare_Success, PopupLabel("labMsg_"));
			Tap("BtnOk", eSubUI.SU_NONE);
			Assert.True(Host.Tap(share));
			WaitFor(eSubUI.SU_MSGBOX_OK);
			Assert.Equal(Constants.STR.FBShare_Success, PopupLabel("labMsg_"));
			Tap("BtnOk", eSubUI.SU_NONE);
			Assert.True(Host.Tap("UIRoot/MainUIRoot/MU_LOBBY(Clone)/objShowroom_/btnBack"));

			PressBack();
			Assert.True(uExitMenu.Instance.activeSelf);
			Assert.True(Host.Tap("UIRoot/ExitMenu/MenuNormal/BtnContinue"));
			Assert.False(uExitMenu.Instance.activeSelf);
			Assert.True(MainUIIs(eMainUI.MU_LOBBY));
			PressBack();
			Assert.True(Host.Tap("UIRoot/ExitMenu/MenuNormal/BtnExit"));
			Assert.True(Host.QuitRequested);
			Assert.Empty(Host.Errors);
		}
	}
}
