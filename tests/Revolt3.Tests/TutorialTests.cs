using UISystem;
using UnityEngine;
using Xunit;
using static Revolt3.Tests.StartTests;

namespace Revolt3.Tests
{
	public class TutorialTests
	{
		/// <summary>Runs frames (the guides stop game time, so frames are counted) until the guide _popup is on top, then taps _button.</summary>
		static void Guide(eSubUI _popup, string _button)
		{
			for (int i = 0; i < 3000 && !LoginTests.SubUIIs(_popup); i++) Host.Step();
			Assert.True(LoginTests.SubUIIs(_popup), _popup.ToString());
			Host.Step(10);
			if (_popup == eSubUI.SU_TUTORIAL_GUIDE)
				Assert.Equal("Mia", ShopTests.SubUILabel("name_"));
			Assert.True(TapInSubUI(_button), _button);
			Host.Step(5);
		}

		/// <summary>Drives the car a little at a time until a guide opens (a car moved while the guide stops time would not be driven).</summary>
		static void DriveUntilGuide(float _laps)
		{
			for (float at = PlayerManager.Instance.LocalPlayer.SumRate; UIManager.Instance.GetCurSubUI() == null && at < _laps; at += 0.005f) RaceTests.DriveTo(at);
		}

		[Fact]
		public void AFirstStartRunsTheTutorialRaceThroughItsGuidesToTheSignIn()
		{
			PatchTests.FirstStart();
			// Before the countdown: the welcome talk (two taps) and the first description.
			Guide(eSubUI.SU_TUTORIAL_GUIDE, "BtnNext");
			Guide(eSubUI.SU_TUTORIAL_GUIDE, "BtnNext");
			Guide(eSubUI.SU_TUTORIAL_GUIDE_DESC, "BtnClose");
			// In the race: the drift talk and description, the nitro talk.
			Guide(eSubUI.SU_TUTORIAL_GUIDE, "BtnNext");
			Guide(eSubUI.SU_TUTORIAL_GUIDE_DESC, "BtnClose");
			Guide(eSubUI.SU_TUTORIAL_GUIDE, "BtnNext");
			// Half a lap on, the track's guide box opens the item description and the item talk.
			DriveUntilGuide(0.9f);
			Guide(eSubUI.SU_TUTORIAL_GUIDE_DESC, "BtnClose");
			Guide(eSubUI.SU_TUTORIAL_GUIDE, "BtnNext");
			// Over the line: the last talk, then the lobby's loading and the sign-in, with the tutorial saved as done.
			DriveUntilGuide(1.01f);
			Guide(eSubUI.SU_TUTORIAL_GUIDE, "BtnNext");
			Assert.True(RunUntil(() => LoginTests.SubUIIs(eSubUI.SU_POPUP_LOGIN_SNS)));
			Assert.Equal(eMainUI.MU_LOADLOBBY, UIManager.Instance.GetCurMainUI().GetUIType());
			Assert.Equal(1, PlayerPrefs.GetInt("tutorial_clear", 0));
			Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
		}
	}
}
