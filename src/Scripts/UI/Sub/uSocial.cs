/*
 * Shows the link state of two social account buttons and starts the login or binding flows when
 * they are clicked. Set reads the linked state for ralvanex_ from NetworkManager and the Facebook
 * login state from FaceBookMgr. It runs on Start and again after a successful platform bind.
 * Clicking an unlinked ralvanex_ opens a message box whose confirm button opens the profile
 * registration popup. The Facebook button either logs the SDK back in for an account that is
 * already bound, or asks the user to bind a new one.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
  namespace UserInfo
  {
    public class uSocial : MonoBehaviour
    {
      [SerializeField] private uSocialBtn ralvanex_ = null;
      [SerializeField] private uSocialBtn facebook_ = null;

      private void Start()
      {
        Set();
      }

      public void Set()
      {
        ralvanex_.SetLogin(NetworkManager.Instance.IsRalvanexID);
        facebook_.SetLogin(FaceBookMgr.IsLoggedIn);
      }

      public void Release()
      {
      }

      private void OnDestroy()
      {
        Release();
      }

      public void OnClick_Ralvanex()
      {
        // Ralvanex Login
        if (NetworkManager.Instance.IsRalvanexID == false)
        {
          // The message text comes from a format string with the account creation bonus filled in.
          string l_Message = string.Format(Constants.STR.Msg_RalvanexLogin_Sub, Constants.GlobalWeight_INT.AccountCreateBonus);
          UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK_SUB,
            new uMsgBox_Ok_Sub.Value(Constants.STR.Title_RalvanexLogin, Constants.STR.Msg_RalvanexLogin, l_Message, RalvanexBindRegistration));
        }
      }

      private void RalvanexBindRegistration()
      {
        string l_atom_id = Constants.dorsaren;
        string l_user_id = GameManager.Instance.UserData.MyID;
        string l_mail = string.Empty;
        string l_nickname = string.Empty;

        // For an account bound to Facebook, its email is used as both the user id and the mail,
        // and its name as the nickname. Otherwise the game's own ID is used, with an empty mail
        // and nickname.
        if (NetworkManager.Instance.IsFacebookID)
        {
          l_user_id = l_mail = FaceBookMgr.Ins.user_email;
          l_nickname = FaceBookMgr.Ins.user_name;
        }

        uPopupProfileRegistration.Value profileRegistrationResource = new uPopupProfileRegistration.Value(l_atom_id, l_user_id, l_mail, l_nickname, true);
        UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_PROFILE_REGISTRATION, profileRegistrationResource);
      }

      public void OnClick_Facebook()
      {
        if (NetworkManager.Instance.IsFacebookID == true)
        {
          // 바인드 되어있는 상태
          if (!FaceBookMgr.IsLoggedIn)
          {
            // Unity만 로그아웃 된 상태이므로 로그인 시켜준다.
            GameManager.Instance.ShowLoading(true);

            // The loading indicator stays up until this callback runs, and the callback marks the
            // button as logged in on success.
            FaceBookMgr.Ins.CallOnlyFBLogin((_err, _ErrorMsg) =>
            {
              if (_err == NetworkManager.HttpResult.Success)
              {
                facebook_.SetLogin(true);
              }
              else
              {
                // A non-empty message from the callback is shown in preference to the generic
                // error code.
                if (_ErrorMsg.Length > 0)
                {
                  UIManager.OpenErrorPopup(_ErrorMsg, null);
                }
                else
                {
                  UIManager.OpenErrorPopup(_err, null);
                }
              }
              // The loading indicator is hidden on both the success path and the failure path.
              GameManager.Instance.ShowLoading(false);
            });
          }
        }
        else
        {
          // SNS 계정이 바인드되지 않은 상태
          // SNS 로그인 함수를 호출한다.
          if (!FaceBookMgr.IsLoggedIn)
          {
            // This runs only when the SDK is not logged in. If the SDK is already logged in
            // without a bind, the click does nothing.
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, new uMsgBox_Ok.Value(Constants.STR.Title_UploadScreenShotFaceBookLogin,
            Constants.STR.Msg_FacebookLogin, () =>
            {
              // The result of the bind comes back through CallBack_PlatformBind.
              FaceBookMgr.Ins.PlatformBind(0, CallBack_PlatformBind);
            }));
          }
        }
      }

      /// <summary>
      /// Refreshes both buttons whatever the result is.
      /// </summary>
      private void CallBack_Result(NetworkManager.HttpResult _err, string _ErrorMsg = "")
      {
        Set();
      }

      private void CallBack_PlatformBind(NetworkManager.HttpResult _err, string _ErrorMsg = "")
      {
        // On success the buttons are refreshed from the new state. On failure they stay as they
        // were and an error popup opens.
        if (_err == NetworkManager.HttpResult.Success)
        {
          Set();
        }
        else
        {
          if (_ErrorMsg.Length > 0)
          {
            UIManager.OpenErrorPopup(_ErrorMsg, null);
          }
          else
          {
            UIManager.OpenErrorPopup(_err, null);
          }
        }
      }
    }
  }
}
