using System.IO;
using System.Linq;
using System.Text.Json;
using MyData.Data;
using Revolt3.UI;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class LoginTests
	{
		static string s_Downloaded;

		/// <summary>A new device at the sign-in popup: a first start's downloads, the tutorial race done.</summary>
		public static string SignIn()
		{
			s_Downloaded ??= PatchTests.FirstStart();
			string data = Path.Combine(Path.GetTempPath(), "revolt3-tests-" + Path.GetRandomFileName());
			foreach (string file in Directory.GetFiles(s_Downloaded, "*", SearchOption.AllDirectories))
			{
				string copy = Path.Combine(data, Path.GetRelativePath(s_Downloaded, file));
				Directory.CreateDirectory(Path.GetDirectoryName(copy));
				File.Copy(file, copy);
			}
			Boot(data);
			PlayerPrefs.SetInt("tutorial_clear", 1);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_LOGIN_SNS)));
			Host.Run(0.5f);
			return data;
		}

		public static bool MainUIIs(eMainUI _ui) { return UIManager.Instance.GetCurMainUI() != null && UIManager.Instance.GetCurMainUI().GetUIType() == _ui; }

		public static bool SubUIIs(eSubUI _ui) { return UIManager.Instance.GetCurSubUI() != null && UIManager.Instance.GetCurSubUI().GetUIType() == _ui; }

		/// <summary>Waits for the popup, then taps the child at _path in it.</summary>
		public static void Tap(eSubUI _popup, string _path)
		{
			Assert.True(RunUntil(() => SubUIIs(_popup)), _popup.ToString());
			Host.Run(0.5f);
			Assert.True(TapInSubUI(_path), _path);
		}

		/// <summary>A new guest in the lobby, the first entry's popups (daily reward, guides) closed as a user closes them,
		/// and the new car that the welcome gift's pieces make left unselected in the showroom.</summary>
		public static string GuestInLobby()
		{
			string data = GuestInShowroom();
			LeaveNewCarShowroom();
			return data;
		}

		/// <summary>A new guest, the first entry's popups closed, in the showroom of the new car that the welcome gift's pieces make.</summary>
		public static string GuestInShowroom()
		{
			string data = SignIn();
			Assert.True(TapInSubUI("selectLogin_/guestLoginBtn_"));
			Tap(eSubUI.SU_MSGBOX_YESNO, "BtnYes");
			InLobby();
			ToNewCarShowroom();
			return data;
		}

		/// <summary>A new Dorsaren player (with the account bonus) in the lobby, as GuestInLobby leaves a guest; returns the nickname.</summary>
		public static string DorsarenInLobby()
		{
			string name = "Racer" + new System.Random().Next(100000, 1000000);
			DorsarenLogin(name.ToLowerInvariant() + "@example.com", "secret12");
			DorsarenRegisters(name, "secret12");
			ToNewCarShowroom();
			LeaveNewCarShowroom();
			return name;
		}

		public static void ToNewCarShowroom()
		{
			ClosePopups();
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_SHOWROOM) && UIManager.Instance.GetCurMainUI().transform.Find("carStat_/objBtnYesOrNo_").gameObject.activeInHierarchy));
		}

		public static void LeaveNewCarShowroom()
		{
			Assert.True(TapInMainUI("carStat_/objBtnYesOrNo_/BtnNo"));
			InLobby();
			ClosePopups();
			Assert.Null(UIManager.Instance.GetCurSubUI());
		}

		/// <summary>Closes the popups on top as a user closes them; one without a button (an effect) closes by itself.</summary>
		public static void ClosePopups(eSubUI? _until = null)
		{
			for (int i = 0; i < 10 && UIManager.Instance.GetCurSubUI() != null && !(_until.HasValue && SubUIIs(_until.Value)); i++)
			{
				Transform popup = UIManager.Instance.GetCurSubUI().transform;
				string button = new[] { "BtnClose", "BtnYes", "BtnOk" }.FirstOrDefault(b => popup.Find(b) != null);
				if (button != null)
					Assert.True(TapInSubUI(button));
				Host.Run(3f);
			}
		}

		/// <summary>Waits for the lobby to open and set itself up.</summary>
		public static void InLobby()
		{
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_LOBBY)));
			Host.Run(1f);
		}

		public static string LobbyLabel(string _path) { return UIManager.Instance.GetCurMainUI().transform.Find("objUI_/" + _path).GetComponent<UILabel>().text; }

		/// <summary>The game server's record of the newest account with that nickname (in _store, else the tests' server's folder);
		/// guests of earlier tests may share a "Guest#n" name.</summary>
		public static JsonElement Account(string _nickname, string _store = null)
		{
			string store = Path.Combine(_store ?? System.Environment.GetEnvironmentVariable("REVOLT3_SERVER_DATA"), "accounts.json");
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(store));
			return doc.RootElement.GetProperty("Accounts").EnumerateArray().Last(a => a.GetProperty("Nickname").GetString() == _nickname).Clone();
		}

		/// <summary>The lobby shows the server record's nickname and money, and the record's selected car.</summary>
		static void AssertLobbyShows(JsonElement _account)
		{
			Assert.Equal(_account.GetProperty("Nickname").GetString(), LobbyLabel("topBar/profile_/labName_"));
			Assert.Equal(_account.GetProperty("Gold").GetInt32().ToString("#,0"), LobbyLabel("topBar/moneyBar_/labCoin_"));
			Assert.Equal(_account.GetProperty("Gem").GetInt32().ToString("#,0"), LobbyLabel("topBar/moneyBar_/labGem_"));
			RV3_CarJointTable joint = DataManager.GetRV3_CarJointTable(_account.GetProperty("SelectCar").GetInt32());
			Assert.Equal(GameManager.GetString(DataManager.GetRV3_CarBodyTable(joint.BodyID).CarBodyName), LobbyLabel("carInfo/labName_"));
			Assert.NotNull(UIMainCar.Ins.MyCar);
		}

		[Fact]
		public void GuestLoginReachesTheLobbyAndARestartLogsInAgain()
		{
			string data = SignIn();
			Assert.True(TapInSubUI("selectLogin_/guestLoginBtn_"));
			Tap(eSubUI.SU_MSGBOX_YESNO, "BtnYes");
			InLobby();
			string nickname = LobbyLabel("topBar/profile_/labName_");
			Assert.StartsWith("Guest#", nickname);
			AssertLobbyShows(Account(nickname));
			Assert.Empty(Host.Errors);

			Boot(data);
			InLobby();
			Assert.Equal(nickname, LobbyLabel("topBar/profile_/labName_"));
			Assert.Empty(Host.Errors);
		}

		[Fact]
		public void TheFirstEntrysTalksNameTheirSpeakers()
		{
			SignIn();
			Assert.True(TapInSubUI("selectLogin_/guestLoginBtn_"));
			Tap(eSubUI.SU_MSGBOX_YESNO, "BtnYes");
			InLobby();
			ClosePopups(eSubUI.SU_SCENARIO_NEWCAR);
			Assert.Equal("Mia", ShopTests.SubUILabel("name_"));
			ToNewCarShowroom();
			Assert.True(TapInMainUI("carStat_/objBtnYesOrNo_/BtnNo"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_SCENARIO_LOBBY)));
			Assert.Equal("Mia", ShopTests.SubUILabel("labName_"));
		}

		/// <summary>On a new device, signs in with a Dorsaren e-mail and password.</summary>
		static void DorsarenLogin(string _email, string _password)
		{
			SignIn();
			Assert.True(TapInSubUI("selectLogin_/dorsarenLoginBtn"));
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_LOGIN_DORSAREN)));
			Assert.True(TypeInSubUI("email_", _email));
			Assert.True(TypeInSubUI("password_", _password));
			Tap(eSubUI.SU_POPUP_LOGIN_DORSAREN, "BtnLogin");
		}

		/// <summary>A new Dorsaren account's registration: the nickname and the password again.</summary>
		static void DorsarenRegisters(string _name, string _password)
		{
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_PROFILE_REGISTRATION)));
			Assert.True(TypeInSubUI("userName_", _name));
			Assert.True(TypeInSubUI("goPassword_/userPassword_", _password));
			Tap(eSubUI.SU_POPUP_PROFILE_REGISTRATION, "BtnYes");
			InLobby();
		}

		[Fact]
		public void ADorsarenAccountIsRegisteredAndAWrongPasswordGetsTheServersError()
		{
			DorsarenLogin("racer@example.com", "secret12");
			DorsarenRegisters("Racer", "secret12");
			AssertLobbyShows(Account("Racer"));

			DorsarenLogin("racer@example.com", "wrong123");
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_OK)));
			string message = UIManager.Instance.GetCurSubUI().transform.Find("labMsg_").GetComponent<UILabel>().text;
			Assert.Equal(Constants.STR.Invalid_Password, message);
			Assert.Equal(eMainUI.MU_LOADLOBBY, UIManager.Instance.GetCurMainUI().GetUIType());
		}

		[Fact]
		public void AFacebookLoginReachesTheLobby()
		{
			SignIn();
			Assert.True(TapInSubUI("selectLogin_/facebookLoginBtn_"));
			// A new Facebook player registers: the name comes from Facebook, the e-mail (none shared) is typed.
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_PROFILE_REGISTRATION)));
			Assert.True(TypeInSubUI("userEmail_", "player@example.com"));
			Tap(eSubUI.SU_POPUP_PROFILE_REGISTRATION, "BtnYes");
			InLobby();
			AssertLobbyShows(Account(LobbyLabel("topBar/profile_/labName_")));
			Assert.Empty(Host.Errors);
		}
	}
}
