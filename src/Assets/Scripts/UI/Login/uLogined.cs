/*
 * Shows the returning-player login panel and logs in with the account type saved on the device.
 * Init reads the stored ids, password and user name from PlayerPrefs and picks one of three
 * provider icons by substrings of the saved pid. OnClick_Login reads those same fields, so Init
 * must run before it. The login goes through FaceBookMgr or NetworkManager, and each callback
 * hides the loading indicator. On success the lobby opens; on failure an error popup opens, and
 * closing it returns to the login selection.
 */
using UnityEngine;
using System;
using Revolt3;
using MyData.Data;

namespace UISystem.Login
{
    public class uLogined : MonoBehaviour
    {
        #region UI
        [SerializeField] GameObject icon_Dorsaren;
        [SerializeField] GameObject icon_FB;
        [SerializeField] GameObject icon_Guest;
		[SerializeField] UILabel labId_;
        [SerializeField] GameObject goBtn;
        #endregion

        #region vars
        /// <summary>
        /// Guards OnClick_Login against repeated taps while a request is in flight. Only the
        /// failure callbacks clear it, so after a successful login later clicks are ignored.
        /// </summary>
        bool IsClick_Login = false;

        /// <summary>
        /// Saved account id; its substrings choose both the icon in Init and the login route in
        /// OnClick_Login.
        /// </summary>
        string pid = string.Empty;
        string wgid = string.Empty;
        string fbid = string.Empty;
        string guestid = string.Empty;
		string myPw = string.Empty;
        #endregion

        #region methods
		/// <summary>
		/// Returns true when the stored id for the provider chosen from pid is empty, and false
		/// otherwise. For example, a pid containing Constants.facebook with no saved FBID returns
		/// true. A missing PlayerPrefs key leaves its field at the empty default.
		/// </summary>
		public bool Init()
        {
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.WGID))
                wgid = PlayerPrefs.GetString(Constants.PlayerPrefs.WGID);
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.FBID))
                fbid = PlayerPrefs.GetString(Constants.PlayerPrefs.FBID);
            if (PlayerPrefs.HasKey(Constants.PlayerPrefs.GUESTID))
                guestid = PlayerPrefs.GetString(Constants.PlayerPrefs.GUESTID);
			if (PlayerPrefs.HasKey (Constants.PlayerPrefs.Password))
				myPw = EncryptedPlayerPrefs.Instance.GetString (Constants.PlayerPrefs.Password);
			if (PlayerPrefs.HasKey (Constants.PlayerPrefs.user_name))
				labId_.text = PlayerPrefs.GetString (Constants.PlayerPrefs.user_name);

            // With no saved PID the value is Constants.guest, so the guest icon is shown and the
            // guest login branch is taken.
            pid = PlayerPrefs.GetString(Constants.PlayerPrefs.PID, Constants.guest);

			bool IsAutoLogin = false;
            if (pid.Contains(Constants.facebook))
            {
                icon_Dorsaren.SetActive(false);
                icon_FB.SetActive(true);
                icon_Guest.SetActive(false);
                if (fbid.Length == 0)
					IsAutoLogin = true;
            }
            else if (pid.Contains(Constants.dorsaren))
            {
                icon_Dorsaren.SetActive(true);
                icon_FB.SetActive(false);
                icon_Guest.SetActive(false);
                if (wgid.Length == 0)
					IsAutoLogin = true;
            }
            else
            {
                icon_Dorsaren.SetActive(false);
                icon_FB.SetActive(false);
                icon_Guest.SetActive(true);
                if (guestid.Length == 0)
					IsAutoLogin = true;
            }

			return IsAutoLogin;
        }

		public void SetBtn(bool _IsVisible)
		{
			// Unity's overloaded bool test is false for an unassigned or destroyed object, so a
			// missing button is ignored.
			if(goBtn)
				goBtn.SetActive (_IsVisible);
		}

        public void SetActive(bool _active)
        {
            gameObject.SetActive(_active);
        }


		public void OnClick_Login()
		{
			if(IsClick_Login)
				return;
			
			IsClick_Login = true;
			GameManager.Instance.ShowLoading (true);

			// Facebook pids go through FaceBookMgr. Pids containing Constants.guest log in with
			// the saved guest id and an empty password. Any other pid uses the saved wgid and
			// password.
			if (pid.Contains(Constants.facebook))
            {
				FaceBookMgr.Ins.CallFBLogin (delegate(Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg) {
					if(_err == Revolt3.NetworkManager.HttpResult.OK)
                {
                        uPopupLoginSNS.Instance.OnCloseBtn();
                        uLoadLobby.Instance.LoadObjects();
					// Analytics get the current UserData level here, whereas the guest branch
					// sends a fixed level of 1.
					AnalyticsManager.Instance.SendUserInfo(GameManager.Instance.UserData.Level, Constants.Ananlytics.Label_FaceBook);
					AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Login, Constants.Ananlytics.Label_FaceBook, Constants.Ananlytics.Value_Count);

						GameManager.Instance.ShowLoading (false);
					}
				else
				{
					// A non-empty server message is shown as text; otherwise the popup is built
					// from the result code. Either popup runs OnClick_Another, and the flag is
					// cleared so the player can tap again.
					if(_ErrorMsg.Length > 0)
						UIManager.OpenErrorPopup(_ErrorMsg, OnClick_Another);
					else
						UIManager.OpenErrorPopup(_err, OnClick_Another);
					IsClick_Login = false;
					GameManager.Instance.ShowLoading (false);
					}
				});
        }
        else if (pid.Contains(Constants.guest))
        {
				NetworkManager.Instance.Login (pid, guestid, string.Empty, delegate(Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg) {
					if(_err == Revolt3.NetworkManager.HttpResult.OK)
					{
                        uPopupLoginSNS.Instance.OnCloseBtn();
                        uLoadLobby.Instance.LoadObjects();
						AnalyticsManager.Instance.SendUserInfo(1, Constants.Ananlytics.Label_Guest);
						AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Login, Constants.Ananlytics.Label_Guest, Constants.Ananlytics.Value_Count);
						GameManager.Instance.ShowLoading (false);
					}
					else
					{
						if(_ErrorMsg.Length > 0)
							UIManager.OpenErrorPopup(_ErrorMsg, OnClick_Another);
						else
							UIManager.OpenErrorPopup(_err, OnClick_Another);
						IsClick_Login = false;
						GameManager.Instance.ShowLoading (false);
					}
				});
        }
        else 
        {
				NetworkManager.Instance.Login (pid, wgid, myPw, delegate(Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg) {
					if(_err == Revolt3.NetworkManager.HttpResult.OK)
					{
						uLoadLobby.Instance.LoadObjects();
						// Unlike the other two branches, success here closes sub UI 1 instead of
						// calling uPopupLoginSNS.OnCloseBtn.
						UIManager.Instance.CloseSubUI(1, null);
						AnalyticsManager.Instance.SendUserInfo(GameManager.Instance.UserData.Level, Constants.Ananlytics.Label_Ralvanex);
						AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Login, Constants.Ananlytics.Label_Ralvanex, Constants.Ananlytics.Value_Count);
						GameManager.Instance.ShowLoading (false);
					}
					else
					{
						if(_ErrorMsg.Length > 0)
							UIManager.OpenErrorPopup(_ErrorMsg, OnClick_Another);
						else
							UIManager.OpenErrorPopup(_err, OnClick_Another);
						IsClick_Login = false;
						GameManager.Instance.ShowLoading (false);
					}
				});
        }
    }
    #endregion

		/// <summary>
		/// Error-popup callback: signs out of Facebook and switches the login popup back to its
		/// provider selection view.
		/// </summary>
		public void OnClick_Another(){
			FaceBookMgr.LogOut ();
			uPopupLoginSNS.Instance.SetSelectLogin ();
		}
}
}
