/*
 * Runs an email-and-password login popup. OnOpen clears both input fields. OnClick_Login checks
 * both values locally and then sends a login request, and its callback routes the result. On
 * success it closes sub UIs and loads the lobby objects. A new-user result opens profile
 * registration prefilled from the email. Any other result shows an error popup. OnClick_Create
 * opens the same registration popup with empty email fields, so an account can be made without
 * trying a login first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;

namespace UISystem
{
    public class uPopupLoginDorsaren : SubUIBase
    {
        [SerializeField]
        UIInput email_;
        [SerializeField]
        UIInput password_;

        /// <summary>
        /// Blocks a second submit while one is being checked or sent. Every failure path clears it
        /// so the user can retry, but after a successful login it stays true.
        /// </summary>
        bool IsClick = false;
        #region OVERRIDE

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_LOGIN_DORSAREN;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            email_.value = string.Empty;
            password_.value = string.Empty;

            return base.OnOpen(_value);           
        }
        #endregion

        #region Login

        public void OnClick_Login()
        {
            if (IsClick)
            {
                return;
            }
            IsClick= true;

            // Each local validation failure clears IsClick before showing its message box, so
            // pressing Login again runs the checks once more.
            if (!Constants.CheckEmail(email_.value))
            {
                IsClick = false;

                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(
                    Constants.STR.Error,
                    Constants.STR.Invalid_Email,
                    null
                    );

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
                return;
            }

            if (!Constants.CheckPassword(password_.value))
            {
                IsClick = false;
                uMsgBox_Ok.Value _value = new uMsgBox_Ok.Value(
                    Constants.STR.Error,
                    Constants.STR.Invalid_Password,
                    null
                    );

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value);
                return;
            }

            // The loading indicator is shown before the request, and each of the three callback
            // branches hides it again.
            GameManager.Instance.ShowLoading(true);
            NetworkManager.Instance.Login(Constants.dorsaren, email_.value, password_.value, 
                (_err, _ErrorMsg) =>
                {
                    // NONE is the success result; only this branch records analytics and leaves
                    // the popup through the lobby load.
                    if (_err == NetworkManager.HttpResult.NONE)
                    {
                        AnalyticsManager.Instance.SendEvent(
                            Constants.Ananlytics.Category_Game,
                            Constants.Ananlytics.Action_Login,
                            Constants.Ananlytics.Label_Ralvanex,
                            Constants.Ananlytics.Value_Count);

                        PlayerPrefs.SetInt("FirstLogin", 1);
                        UIManager.Instance.CloseSubUI(2);
                        uLoadLobby.Instance.LoadObjects();
                        GameManager.Instance.ShowLoading(false);
                    }
                    else if (_err == NetworkManager.HttpResult.NEW_USER)
                    {
                        GameManager.Instance.ShowLoading(false);
                        // The callback reads email_.value when it runs, not when the request was
                        // sent. The email is passed as both the second and third registration
                        // argument, and the user name comes from the native service.
                        uPopupProfileRegistration.Value _value = new uPopupProfileRegistration.Value(
                            Constants.dorsaren,
                            email_.value,
                            email_.value,
                            NativeServiceMgr.Instance.GetUserName(),
                            false);

                        UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, _value);

                        IsClick = false;
                    }
                    else
                    {
                        GameManager.Instance.ShowLoading(false);
                        UIManager.OpenErrorPopup(_err);
                        IsClick = false;
                        return;
                    }
                });
        }

        /// <summary>
        /// Unlike the new-user path of OnClick_Login, this opens registration with no email, and it
        /// does not check or set IsClick.
        /// </summary>
        public void OnClick_Create()
        {
            uPopupProfileRegistration.Value _value = new uPopupProfileRegistration.Value(
                Constants.dorsaren,
                string.Empty,
                string.Empty,
                NativeServiceMgr.Instance.GetUserName(),
                false);

            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, _value);
        }

        #endregion
    }
}
