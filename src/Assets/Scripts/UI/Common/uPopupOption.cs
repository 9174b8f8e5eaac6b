/*
 * Runs the tabbed options popup. Each top menu button gets its index and SetButton as a callback,
 * and the four sub-menus are initialised. SetButton shows the content object and highlights the
 * tab for the chosen index, starting with tab 0. The popup also shows the player id and a version
 * string, and on close resets stage and local player controls when a race mode is active.
 */
using UnityEngine;
using System.Collections;
using UISystem.Option;
using Revolt3;
using static Revolt3.Constants;

namespace UISystem
{
	public class uPopupOption : SubUIBase
	{
		[SerializeField] UILabel labID_;
		[SerializeField] UILabel labVer_;
		[SerializeField] uTopMenuBase[] topMenu_;
		[SerializeField] GameObject[] objMenu_;

		[SerializeField] uOptionMenu optionMenu_;
		[SerializeField] uControlMenu controlMenu_;
		[SerializeField] uAboutMenu aboutMenu_;
        [SerializeField] uHelpMenu helpMenu_;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_OPTION; }

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			for (int i = 0; i < topMenu_.Length; i++)
			{
				topMenu_[i].Set(i, SetButton);
			}

            optionMenu_.Init();
            controlMenu_.Init();
            aboutMenu_.Init();
            helpMenu_.Init();

			labID_.text = Values.MakeString(STR.PlayerID, " ", GameManager.Instance.UserData.MyID);
			// When not live, an A is inserted between the three version numbers and the
			// parenthesised patch path type.
			labVer_.text = NetworkManager.Instance.IsLive() ? string.Format("{0}.{1}.{2} ({3})", Constants.LocalGameVersion, Constants.LocalHighVersion, Constants.LocalLowVersion, Constants.PatchPathType) : string.Format("{0}.{1}.{2} A ({3})", Constants.LocalGameVersion, Constants.LocalHighVersion, Constants.LocalLowVersion, Constants.PatchPathType);

			SetButton(0);

			yield return null;
		}


		public override IEnumerator OnClose()
		{
			if (GameManager.Instance.CurrentRaceMode != MyData.Data.ePlayType.None)
			{
				uStage.UI.ResetControl();
				PlayerManager.Instance.LocalPlayer.ResetControl();
			}

			return base.OnClose();
		}

		public void SetButton(int _onButtonIndex)
		{
			// The loop runs over the content objects; the index check lets objMenu_ be longer than
			// topMenu_ without a tab for the extra entries.
			for (int i = 0; i < objMenu_.Length; i++)
			{
				if (i == _onButtonIndex)
				{
					if (i < topMenu_.Length) topMenu_[i].SetActive(true);
					objMenu_[i].SetActive(true);
				}
				else
				{
					if (i < topMenu_.Length) topMenu_[i].SetActive(false);
					objMenu_[i].SetActive(false);
				}
			}
		}

		public void OnClick_Caution()
		{
		}

		public void OnClick_CautionOk()
		{
		}
        
        public void OnClick_HelpMenu()
        {
            // Index 3 is the fourth entry of objMenu_ and topMenu_.
            SetButton(3);
        }

		void OnDestroy()
		{
			Release();
		}

		public void Release()
		{
			controlMenu_ = null;
			aboutMenu_ = null;
		}
	}
}
