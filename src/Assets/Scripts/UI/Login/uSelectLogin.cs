/*
 * Offers the first-time login choices: Facebook, the SU_POPUP_LOGIN_DORSAREN popup, or a new guest
 * account. Facebook login ends one of three ways: the lobby on OK, profile registration on
 * NEW_USER, or an error popup. Guest login first asks for confirmation. It then chains two
 * requests, creating a guest id and then a user with it, before loading the lobby.
 */
using UnityEngine;
using System;
using Revolt3;
using MyData.Data;

namespace UISystem.Login
{
    public class uSelectLogin : MonoBehaviour
    {
        #region UI
        [SerializeField] GameObject guestLoginBtn_;
        [SerializeField] GameObject facebookLoginBtn_;
        #endregion

        #region vars
        /// <summary>
        /// Blocks duplicate Facebook requests. It is cleared on NEW_USER and on errors, but stays
        /// set after success.
        /// </summary>
        bool IsClick_Facebook = false;
        #endregion

        #region methods
        public void Init()
        {
            guestLoginBtn_.SetActive(true);
        }

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }
        #endregion

        #region UI_Events
        public void OnClick_Facebook()
        {
            if (IsClick_Facebook)
                return;
            IsClick_Facebook = true;
            GameManager.Instance.ShowLoading(true);
            FaceBookMgr.Ins.CallFBLogin((Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg) =>
            {
				if (_err == Revolt3.NetworkManager.HttpResult.OK)
                {
                        // Sets the FirstLogin int pref to 1, as the guest path also does after
                        // creating its user.
                        PlayerPrefs.SetInt("FirstLogin", 1);
                        uLoadLobby.Instance.LoadObjects();
				}
				else if(_err == NetworkManager.HttpResult.NEW_USER)
				{
					// On NEW_USER, the registration popup gets the Facebook id, email and name
					// held by FaceBookMgr.
					uPopupProfileRegistration.Value param = new uPopupProfileRegistration.Value(Constants.facebook, FaceBookMgr.Ins.user_id, FaceBookMgr.Ins.user_email, FaceBookMgr.Ins.user_name, false);
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, param);
					IsClick_Facebook = false;
                    GameManager.Instance.ShowLoading(false);
				}
				else
                {
                    if (_ErrorMsg.Length > 0)
                        UIManager.OpenErrorPopup(_ErrorMsg);
                    else
                        UIManager.OpenErrorPopup(_err);
                    IsClick_Facebook = false;
                    GameManager.Instance.ShowLoading(false);
                }
            });
        }

        public void OnClick_Ralvanex()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LOGIN_DORSAREN);
        }

        public void OnClick_Guest()
        {
			// GuestLogin is the Yes callback of this message box, so the guest account is created
			// only if the player confirms.
			uMsgBox_YesNo.Value param = new uMsgBox_YesNo.Value(Constants.STR.Login_GuestErr_Title, Constants.STR.Login_GuestErr_Msg, eCautionButtonType.YES_NO, GuestLogin);
			UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, param);
        }

		/// <summary>
		/// Requests a guest id, then creates a user with that id as both its first and second
		/// argument. The display name is "Guest#" plus a number from 0 to 999, because Random.Range
		/// with int bounds excludes the maximum; a roll of 42 gives "Guest#42". A failure at either
		/// step opens an error popup with that step's result code.
		/// </summary>
		void GuestLogin()
		{
			GameManager.Instance.ShowLoading(true);
			NetworkManager.Instance.CreateGuestID(delegate(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json) {
				if(_err == Revolt3.NetworkManager.HttpResult.OK)
				{
					if(_json.ContainsKey("guest_id"))
					{
						string guest_id = _json.GetString("guest_id");
						eNationType nation = GameManager.Instance.myNation;
						string guestUserId = "Guest" + "#" + UnityEngine.Random.Range(0,1000);
						NetworkManager.Instance.CreateUser (guest_id, guest_id, Constants.guest, guestUserId, nation.ToString(), string.Empty, delegate(Revolt3.NetworkManager.HttpResult _err2) {
							if(_err2 == Revolt3.NetworkManager.HttpResult.OK)
							{
								AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Login, Constants.Ananlytics.Label_Guest, Constants.Ananlytics.Value_Count);
                                    PlayerPrefs.SetInt("FirstLogin", 1);
                                        uLoadLobby.Instance.LoadObjects();
                                UIManager.Instance.CloseSubUI(1, null);
							}
							else
								UIManager.OpenErrorPopup(_err2);
						});
					}
				}
				else
					UIManager.OpenErrorPopup(_err);
			});
		}
        #endregion
    }
}
