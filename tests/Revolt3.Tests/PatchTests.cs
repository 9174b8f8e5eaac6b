using System.IO;
using System.Net;
using System.Net.Sockets;
using MyData.Data;
using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class PatchTests
	{
		static bool MainUIIs(eMainUI _ui) { return UIManager.Instance != null && UIManager.Instance.GetCurMainUI() != null && UIManager.Instance.GetCurMainUI().GetUIType() == _ui; }

		static bool SubUIIs(eSubUI _ui) { return UIManager.Instance != null && UIManager.Instance.GetCurSubUI() != null && UIManager.Instance.GetCurSubUI().GetUIType() == _ui; }

		/// <summary>A first start from an empty data folder: logo, download, the size prompt, then the tutorial race's loading screen.</summary>
		public static string FirstStart()
		{
			string data = Boot();
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_OK)));
			Host.Run(1f);
			Assert.True(TapInSubUI("BtnOk"));
			Assert.True(RunUntil(() => MainUIIs(eMainUI.MU_LOAD_TUTORIAL_RACE)));
			return data;
		}

		[Fact]
		public void FirstStartDownloadsTheDataThenALaterStartGoesToTheSignIn()
		{
			string data = FirstStart();
			string files = Path.Combine(data, "files");
			foreach (string file in new[] { "SqliteData.db", "string.dat", "Android", "version.dat" }) Assert.True(File.Exists(Path.Combine(files, file)), file);
			Assert.Contains("SqliteData.db,", File.ReadAllText(Path.Combine(files, "version.dat")));
			System.DateTime downloaded = File.GetLastWriteTimeUtc(Path.Combine(files, "SqliteData.db"));

			Boot(data);
			PlayerPrefs.SetInt("tutorial_clear", 1);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_POPUP_LOGIN_SNS)));
			Assert.Equal(eMainUI.MU_LOADLOBBY, UIManager.Instance.GetCurMainUI().GetUIType());
			Assert.Equal(downloaded, File.GetLastWriteTimeUtc(Path.Combine(files, "SqliteData.db")));
			string tip = GameObject.Find("UIRoot/MainUIRoot/MU_LOADLOBBY(Clone)/tooltip_/labTooltip_").GetComponent<UILabel>().text;
			Assert.Contains(tip, RowTexts(DataManager.GetRV3_TipTables()));
			Assert.Empty(Host.Errors);
		}

		static string[] RowTexts(RV3_TipTable[] _tips) { return System.Array.ConvertAll(_tips, t => GameManager.GetString(t.TipStringID)); }

		[Fact]
		public void AnUnreachablePatchServerOnALaterStartEndsInTheGamesErrorBox()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string closed = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Boot(FirstStart(), closed);
			Assert.True(RunUntil(() => SubUIIs(eSubUI.SU_MSGBOX_OK)));
			Assert.NotEqual("", UIManager.Instance.GetCurSubUI().transform.Find("labMsg_").GetComponent<UILabel>().text);
			Host.Run(1f);
			Assert.True(TapInSubUI("BtnOk"));
			Assert.True(RunUntil(() => Host.QuitRequested, 5f));
		}

		[Fact]
		public void GettersOfEachKeyKindReadTheShippedData()
		{
			FirstStart();
			Assert.True(DataManager.GetRV3_TipTables().Length >= 2);
			Assert.Equal(1, DataManager.GetRV3_CampaignModeTable(1).StageID);
			Assert.Equal("Chapter1", DataManager.GetRV3_StringEnumTable("Chapter1").ID);
			RV3_CarOperationStepTable[] steps = DataManager.GetRV3_CarOperationStepTable_ID(DataManager.GetRV3_CarJointTables()[0].OperationLV);
			Assert.NotEmpty(steps);
			Assert.Equal(steps[0].Step, DataManager.GetRV3_CarOperationStepTable(steps[0].ID, steps[0].PartsPosition).Step);
			Assert.Null(DataManager.GetRV3_CampaignModeTable(-1));
		}
	}
}
