using System.IO;
using Revolt3.Player;
using UISystem;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Revolt3.Tests
{
	public class StartTests
	{
		public static void Boot()
		{
			string data = Path.Combine(Path.GetTempPath(), "revolt3-tests-" + Path.GetRandomFileName());
			Scenes.Register(data);
			Host.Output = null;
			Host.LoadFirstScene();
		}

		[Fact]
		public void LogoShowsForThreeSecondsThenLoadsMain()
		{
			Boot();
			Assert.NotNull(Object.FindObjectOfType<uLogo>());
			Host.Run(2.9f);
			Assert.Equal(Scenes.Logo, Application.loadedLevelName);
			Assert.True(GameObject.Find("Logo/Dorsaren").activeSelf);
			Host.Run(0.2f);
			Assert.Equal(Scenes.Main, Application.loadedLevelName);
			Assert.Null(Object.FindObjectOfType<uLogo>());
			Assert.Empty(Host.Errors);
		}
	

		[Fact]
		public void MainRunsTheManagersAndGameManagerOpensTheLogoScreen()
		{
			Boot();
			Host.Run(3.2f);
			Assert.Equal(Scenes.Main, Application.loadedLevelName);
			Assert.NotNull(GameManager.Instance.UserData);
			Assert.NotNull(GameManager.Instance.RaceManager);
			Assert.Equal(eMainUI.MU_LOGO_DORSAREN, UIManager.Instance.GetCurMainUI().GetUIType());
			Assert.Empty(Host.Errors);
		}
	}
}
