/*
 * Collects name, email, password, nation and language, either for a new account or to bind the
 * current one, as chosen by Value.bind_. Init fills the fields from the Value; for a pid
 * containing the facebook constant it locks the name, and also the email when one was given, and
 * hides the password. OnClick_Yes validates through CheckItem, then calls CreateUser or BindUser.
 * IsClick_Done blocks further clicks until validation or the server call fails.
 */
using UnityEngine;
using System;
using System.Collections;
using UISystem.ProfileRegistration;
using Revolt3;
using MyData.Data;
using static Revolt3.Constants;

namespace UISystem
{
    public class uPopupProfileRegistration : SubUIBase
    {
        [SerializeField] UIInput userName_;
        [SerializeField] UIInput userEmail_;
        [SerializeField] UIInput userPassword_;
        [SerializeField] UILabel labAge_;
        [SerializeField] uNationInfo nationInfo_;
        [SerializeField] uLanguageInfo languageInfo_;
        [SerializeField] GameObject goPassword_;
		[SerializeField] BoxCollider coll_userName_;
		[SerializeField] BoxCollider coll_userEmail_;

        /// <summary>
        /// Init reads it right after OnOpen casts the argument, so the popup must be opened with a
        /// Value.
        /// </summary>
        Value myValue_;

        /// <summary>
        /// Set on the first Yes click. It is reset on each validation or server failure and after a
        /// successful bind, but stays set after a successful account creation, which closes all
        /// popups.
        /// </summary>
        bool IsClick_Done = false;

		public class Value : UIValueBase
		{
			public string pid;
			public string id_;
			public string email;
			public string nickname;
            public bool bind_;

			public Value(string _pid, string _id, string _email, string _nickname, bool _bind = false)
			{
				pid = _pid;
				id_ = _id;
				email = _email;
				nickname = _nickname;
                bind_ = _bind;
			}
		}

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_PROFILE_REGISTRATION; }
        
		public override IEnumerator OnOpen(UIValueBase _value)
        {
			myValue_ = (Value)_value;
            Init();

            return base.OnOpen(_value);
        }


		public override bool IsHideParentUI() 
		{
			// While binding, the parent UI stays visible under this popup.
			if (myValue_ != null && myValue_.bind_)
			{
				return false;
			}
			return true;
		}

		void Init()
        {
			userName_.value = myValue_.nickname;
            nationInfo_.Init();
            languageInfo_.Init();


			if (myValue_.pid.Contains(Revolt3.Constants.facebook))
			{
				userEmail_.value = myValue_.email;
				// Facebook accounts get no password input; the email is copied into the password
				// field, which CreateUser sends.
				userPassword_.value = myValue_.email;
				coll_userName_.enabled = false;
                // The email field stays editable when the given email is null, empty or a single
                // character.
                if (myValue_.email != null && myValue_.email.Length > 1)
                {
                    coll_userEmail_.enabled = false;
                }
                
				goPassword_.SetActive(false);
			}
			else
			{
				coll_userName_.enabled = true;
				coll_userEmail_.enabled = true;
                userEmail_.value = myValue_.email;
				goPassword_.SetActive(true);
			}
        }

        bool CheckItem()
        {
            // Email is checked for every account; the password check, the non-empty name check and
            // the filter list apply only to non-facebook pids.
            if (Constants.CheckEmail(userEmail_.value) == false)
            {
                uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(STR.Error, STR.Invalid_Email, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
                
                IsClick_Done = false;
				return false;
            }

            if (!myValue_.pid.Contains(Revolt3.Constants.facebook))
			{
                if (Constants.CheckPassword(userPassword_.value) == false)
				{
                    uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(STR.Error, STR.Invalid_Password, null);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);

					IsClick_Done = false;
					return false;
				}


				if (userName_.value.Length < 1)
				{
					uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(STR.Error, STR.Invalid_Character, null);
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);

					IsClick_Done = false;
					return false;
				}

				RV3_FilterLanguage[] array_filter = DataManager.GetRV3_FilterLanguages();
				string strUserName = userName_.value;
				// The name is rejected if any filter entry appears anywhere inside it as a
				// substring.
				for (int i = 0; i < array_filter.Length; ++i)
				{
					if (strUserName.Contains(array_filter[i].FilterLanguage))
					{
						uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(STR.Error, STR.Invalid_Character, null);
						UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);

						IsClick_Done = false;
						return false;
					}
				}
			}

			return true;
        }

        void CreateUser()
        {
			// The account id is the typed email, or Value.id_ for facebook pids; the email is also
			// sent as its own argument.
			string userId =	userEmail_.value;
			if (myValue_.pid.Contains(Revolt3.Constants.facebook))
			{
				userId = myValue_.id_;
			}

			// The loading indicator is hidden here only on failure; on success all popups close
			// and the lobby objects load.
			GameManager.Instance.ShowLoading(true);
			NetworkManager.Instance.CreateUser(userId, userPassword_.value,
				myValue_.pid, userName_.value, nationInfo_.MyNation.ToString(), userEmail_.value, (NetworkManager.HttpResult _err) =>
				{
					if (_err == NetworkManager.HttpResult.SUCCESS)
					{
                        AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Game, Constants.Ananlytics.Action_Login, Constants.Ananlytics.Label_Ralvanex, Constants.Ananlytics.Value_Count);

                        // Records a first login in PlayerPrefs under the key FirstLogin.
                        UnityEngine.PlayerPrefs.SetInt("FirstLogin", 1);

						DataManager.SetMyLanguage(languageInfo_.myLanguage_);

						UIManager.Instance.CloseSubUIAll();
						uLoadLobby.Instance.LoadObjects();
					}
					else
					{
						GameManager.Instance.ShowLoading(false);
						UIManager.OpenErrorPopup(_err);

						IsClick_Done = false;
					}
				});
        }

		void BindUser()
		{
			// The call passes the dorsaren constant and 1 as its first two arguments; the
			// callback's error message is not used.
			NetworkManager.Instance.PlatformBind(Constants.dorsaren, 1, userEmail_.value, userPassword_.value, userName_.value, 
                                                                      nationInfo_.MyNation.ToString(), (NetworkManager.HttpResult _err, string _errMsg) =>
			{
				if (_err == NetworkManager.HttpResult.SUCCESS)
				{
					IsClick_Done = false;
					DataManager.SetMyLanguage(languageInfo_.myLanguage_);
                    // On success CloseSubUI gets 2 and a request to open the player info popup.
                    OpenSubUIValue openSubUI = new OpenSubUIValue(eSubUI.SU_POPUP_MYINFO);
                    UIManager.Instance.CloseSubUI(2, openSubUI);
				}
				else
				{
					UIManager.OpenErrorPopup(_err);

					IsClick_Done = false;
				}
			});
		}
        

        public void OnClick_Yes()
        {
			if (IsClick_Done) return;
			IsClick_Done = true;

            // When the check fails, CheckItem has already cleared IsClick_Done, so the user can
            // try again.
            if (CheckItem())
            {
				if (myValue_.bind_)
				{
					BindUser();
				}
				else {
					CreateUser();
				}
            }
        }

        public void OnClick_No()
        {
			// No is ignored while a request is pending.
			if (IsClick_Done) return;

			OnBtnClose();
        }
    }
}
