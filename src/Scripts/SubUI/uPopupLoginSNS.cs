/*
 * Runs a login popup that shows one of two child views: a login-method selection view with a free
 * message, or an already-logged-in view. Awake and OnDestroy publish the live popup through the
 * static Instance field. On open both views are initialised, and the "Logout" preference and the
 * result of logined_.Init() decide which view appears. In the logged-in view the login is
 * triggered at once, without waiting for a click. Escape is routed to the exit menu's cancel
 * handler instead of closing the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem.Login;

namespace UISystem
{
    public class uPopupLoginSNS : SubUIBase
    {
        [SerializeField]
        uFreeMsg freeMsg_;
        
        [SerializeField]
        uSelectLogin selectLogin_;

        [SerializeField]
        uLogined logined_;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null whenever no popup object exists.
        /// </summary>
        public static uPopupLoginSNS Instance = null;

        #region UNITY_CALLBACK

        void Awake()
        {
            uPopupLoginSNS.Instance = this;
        }

        void OnDestroy()
        {            
            uPopupLoginSNS.Instance = null;
        }

        #endregion

        #region OVERRIDE

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_LOGIN_SNS;
        }

        public override IEnumerator OnOpen( UIValueBase _value)
        {
            selectLogin_.Init();            

            bool isLogin =  logined_.Init();

            // A stored logout (value 1) or a true result from logined_.Init() shows the selection
            // view. The flag is reset to 0 so that it affects only this one open.
            if (PlayerPrefs.GetInt("Logout").Equals(1) || isLogin)
            {
                PlayerPrefs.SetInt("Logout", 0);
                SetSelectLogin();
            }
            else
            {                
                SetLogined();
                logined_.OnClick_Login();
            }
            
            return base.OnOpen(_value);
        }

        public override void OnKeyEscape()
        {
            uExitMenu.Instance.Event_CancelBtn();
        }

        #endregion



        #region UI_EVENT

        public void OnCloseBtn()
        {
            base.OnBtnClose();
        }        

        #endregion

        #region private Method

        /// <summary>
        /// Hides the logged-in view's GameObject and shows the selection view and the free message.
        /// SetLogined is the inverse of this method.
        /// </summary>
        public void SetSelectLogin()
        {
            logined_.gameObject.SetActive(false);
            selectLogin_.SetActive(true);
            freeMsg_.SetActive(true);
            selectLogin_.SetActive(true);
        }

        public void SetLogined()
        {
            logined_.gameObject.SetActive(true);
            selectLogin_.SetActive(false);
            freeMsg_.SetActive(false);
            logined_.SetActive(true);

        }

        #endregion
    }

}
