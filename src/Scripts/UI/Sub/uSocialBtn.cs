/*
 * One social login row. SetLogin(bool) shows the logged-in text, a checked icon and a disabled
 * button, or the reverse, which leaves the button enabled so it can be pressed to log in.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
  namespace UserInfo
  {
    public class uSocialBtn : MonoBehaviour
    {
      [SerializeField] private UILabel labMsgLogin_ = null;
      [SerializeField] private UISprite iconCheck_ = null;

      [SerializeField] private Btn_Active_NGUIEvent btnEvent_ = null;

      public void SetActive(bool _active)
      {
        this.gameObject.SetActive(_active);
      }

      public void SetLogin(bool _login)
      {
        if (_login)
        {
          SetLogin();
        }
        else
        {
          SetNotLogin();
        }
      }

      /// <summary>
      /// The button is disabled so this row cannot start another login while the account is linked.
      /// </summary>
      private void SetLogin()
      {
        labMsgLogin_.text = Constants.STR.Social_LoggedIn;
        btnEvent_.Disable();
        iconCheck_.spriteName = "checkOn";
      }

      private void SetNotLogin()
      {
        labMsgLogin_.text = Constants.STR.Social_NotLoggedIn;
        btnEvent_.Enable();
        iconCheck_.spriteName = "checkOff";
      }

      /// <summary>
      /// SetSignIn and SetNotSignIn set the same text, sprite and button state as SetLogin and
      /// SetNotLogin.
      /// </summary>
      private void SetSignIn()
      {
        labMsgLogin_.text = Constants.STR.Social_LoggedIn;
        btnEvent_.Disable();
        iconCheck_.spriteName = "checkOn";
      }

      private void SetNotSignIn()
      {
        labMsgLogin_.text = Constants.STR.Social_NotLoggedIn;
        btnEvent_.Enable();
        iconCheck_.spriteName = "checkOff";
      }
    }
  }
}
