/*
 * Car customization main screen. Opening records the selected car's joint ID, hands the screen's
 * BGM to the sound manager and sets up the out-of-game UI. Reopening re-initializes the customize
 * panel only if the selected car changed in the meantime. Every navigation button and the escape
 * key go through CheckCustomize, which asks for confirmation while uSetCustomize holds unapplied
 * changes. Closing with such changes, other than on the first lobby move, resets them and clears
 * the lighting.
 */
namespace UISystem
{
    using System.Collections;
	using UnityEngine;

    using Revolt3;

    public class uCustomize : MainUIBase
    {
        [SerializeField]
        private MySpinMouse spinMouse_;

        public AudioClip bgm_;

        private int selectedCar_;

		public override eMainUI GetUIType()
		{
			return eMainUI.MU_CUSTOMIZE;
		}

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            this.selectedCar_ = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;

            SoundMgr.Instance.SetBgm(this.bgm_);
            // The clip is cleared after it is handed off, so any later open passes null to SetBgm.
            this.bgm_ = null;
            SoundMgr.Instance.PlayBgm(true);
			
            LobbyManager.Instance.OutGameUISetting();
            
            return base.OnOpen(_value);
        }

		public override IEnumerator OnReopen()
		{
			// The new-car check is skipped while the main UI lock is held.
			if(false == UIManager.Instance.IsMainUILock)
				LobbyManager.Instance.GetNewCar();

			if (selectedCar_ != GameManager.Instance.UserData.SelectedCarTableData.CarJointID)
			{
				selectedCar_ = GameManager.Instance.UserData.SelectedCarTableData.CarJointID;
				UISystem.Customize.uSetCustomize.Instance.Init();
			}

			return base.OnReopen();
		}

		public override IEnumerator OnClose()
        {
            if (UISystem.Customize.uSetCustomize.Instance.reset_ == true && GameManager.Instance.IsFirstMoveLobby == false)
                UISystem.Customize.uSetCustomize.Instance.ResetCustomize();

            LightManager.Intance.ChangeLight(eLightType.LT_NONE);

            return base.OnClose();
        }

		public override void OnKeyEscape()
		{
			CheckCustomize(new DelegateDefault(LobbyManager.Instance.BottomBar.OnClick_Lobby));
		}


		public void OnClick_Lobby()
        {
            CheckCustomize(new DelegateDefault(LobbyManager.Instance.BottomBar.OnClick_Lobby));
        }


        public void OnClick_Cargo()
        {
            CheckCustomize(new DelegateDefault(LobbyManager.Instance.BottomBar.OnClick_Cargo));
        }


        public void OnClick_Upgrade()
        {
            CheckCustomize(new DelegateDefault(LobbyManager.Instance.BottomBar.OnClick_Upgrade));
        }

        public void OnClick_Next()
        {
            CheckCustomize(new DelegateDefault(LobbyManager.Instance.BottomBar.OnClick_Next));
        }


        public void CheckCustomize(DelegateDefault _callback)
        {
			// If changes are pending, the callback runs only when the dialog's confirm action
			// fires, and the car is not captured on that path. With nothing pending, the car is
			// captured first and then the callback runs at once.
			if (UISystem.Customize.uSetCustomize.Instance.reset_)
			{
				var _value = new uMsgBox_YesNo.Value
					(Revolt3.Constants.STR.ApplyDecal_Title, eCautionButtonType.CONFIRM_CANCLE, () =>
					{
						if (_callback != null)
							_callback();
					});
				_value.SetMsg(Revolt3.Constants.STR.ApplyDecal_Msg);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, _value);
			}
			else
			{
				Revolt3.UI.UIMainCar.Ins.CaptureMyCar(false);

				if (_callback != null)
					_callback();
			}
        }
    }
}
