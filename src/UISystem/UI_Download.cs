/*
 * Runs the download screen. On open it sets up the loading bar, optional music and a version
 * label, then a coroutine loads SQLite data through the PatchManager on the same GameObject. With
 * no server connection or no network, offline entry is offered only when saved user data loads;
 * otherwise the patch starts with four callbacks. These callbacks report the app version check,
 * the asset version check, download progress and completion, and they show message boxes whose
 * buttons exit, open the store or continue. Completion prepares bundles and default data, waits
 * for the main UI lock, then opens the tutorial race or the lobby.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using MyData.Data;

namespace UISystem
{
    public class uDownload : MainUIBase
    {
        [SerializeField]
        private uLoadingBar loading_ ;

        [SerializeField]
        private uToolTip toolTip_ ;
        [SerializeField]
        private AudioClip acBGM;


        [SerializeField]
        private UILabel m_Version;
        private PatchManager patchMgr_ ;

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_DOWNLOAD ;
        }

        /// <summary>
        /// Reset on every open and set true only after loadSqliteData has returned.
        /// </summary>
        bool initSqliteData_ = false ;
        public override IEnumerator OnOpen ( UIValueBase _value )
        {
            this.initSqliteData_ = false ;

            this.loading_.Init( eLoadingBarType.DOWNLOAD ) ;
            // acBGM is cleared after it is handed to SoundMgr, so opening this UI again does not
            // restart the music.
            if (acBGM != null)
            {
                SoundMgr.Instance.SetBgm(acBGM, false);
                acBGM = null;
                SoundMgr.Instance.PlayBgm(false);
            }

            if (m_Version != null)
            {
                // Live builds show "Vers a.b.c (path type)". Other builds put the server type name
                // ({3}) first and take the path type from {4}.
                m_Version.text = (NetworkManager.Instance.IsLive()) ? string.Format("Vers {0}.{1}.{2} ({3})", Constants.LocalGameVersion, Constants.LocalHighVersion, Constants.LocalLowVersion, Constants.PatchPathType)
                                                                       : string.Format("{3} Vers {0}.{1}.{2} ({4})", Constants.LocalGameVersion, Constants.LocalHighVersion, Constants.LocalLowVersion, NetworkManager.Instance.ServerType.ToString(), Constants.PatchPathType);
            }

            // Fetched before the coroutine starts because CorLoadSqliteData and every patch
            // callback use patchMgr_.
            this.patchMgr_ = this.gameObject.GetComponent<PatchManager>() ;
            StartCoroutine( CorLoadSqliteData() ) ;

            // OnOpen returns after one frame, while the load coroutine keeps running on its own.
            yield return null ;
        }


        public override void OnKeyEscape ()
        {
        }

        IEnumerator CorLoadSqliteData() //Coroutine
        {
            // The wait box stays open. Later steps call CloseSubUI with an OpenSubUIValue to swap
            // open sub UIs for the next message box.
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_WAIT, null);

            // Yields until the end of the frame, so the wait box can be drawn before the load
            // begins.
            yield return new WaitForEndOfFrame();

            // 패치 요소를 로딩한다.
            yield return StartCoroutine( patchMgr_.loadSqliteData() ) ;

            this.initSqliteData_ = true ;

            // Either the manager flag or device reachability sends control to the offline branch.
            // The flag is forced false so later code sees one offline state.
            if ((NetworkManager.Instance.connectServer_ == false) || (Application.internetReachability == NetworkReachability.NotReachable))
			{
				NetworkManager.Instance.connectServer_ = false;

                // Without saved user data the only choice is to exit. With it, confirming runs
                // Callback_OfflineAccess, which skips patching and goes straight to the completion
                // path.
                if (GameManager.Instance.UserData.Load() == false)
                {
                    uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(Constants.STR.PleaseConnectInternet, new DelegateDefault(Callback_Exit));
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, myValue);
                }
                else
                {
                    uMsgBox_YesNo.Value myValue = new uMsgBox_YesNo.Value("", eCautionButtonType.CONFIRM_CANCLE, new DelegateDefault(Callback_OfflineAccess), 
                                                                            new DelegateDefault(Callback_Exit));    
                    myValue.SetMsg( Constants.STR.PleaseConnectInternet );
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, myValue);
                }
			}
            else
            {
                // The callbacks are passed in this order: app version result, asset version
                // result, download progress, completion.
                this.patchMgr_.StarPatch(PatchVersionCheckComplete, VersionCheckComplete, DownLoadComplete, PatchCompleteCallback);

                if (this.toolTip_ != null)
                {
                    this.toolTip_.PlayToolTip();
                }
            }
        }

        //버전체크후 어플버전 검사
        void PatchVersionCheckComplete(int _error, string _ErrorMsg = "")
        {
            // _error is cast to ePatchState, and a value that matches no case does nothing.
            switch ((Constants.ePatchState)_error)
            {
                case Constants.ePatchState.Download:
                    CallBack_NextCreateDownLoadList();
                    break;

                case Constants.ePatchState.LoadError:
                    {
                        Debug.Log("Path Version Check Error!! 1") ;

                        uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(_ErrorMsg, new DelegateDefault(Callback_FileLoadError));
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, myValue);
                    }
                    break;

                case Constants.ePatchState.GoToMarket:
                    {
                        Debug.Log("Path Version Check Error!! 2") ;

                        // The current number of sub UIs is passed to CloseSubUI, so that many are
                        // closed before the store message opens.
                        int count = UIManager.Instance.GetSubUICount();

                        uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(Constants.STR.NewUpdate_Market2, new DelegateDefault(Callback_GoToMarket));
                        UIManager.Instance.CloseSubUI(count, new OpenSubUIValue(eSubUI.SU_MSGBOX_OK, myValue));
                    }

                    break;

                case Constants.ePatchState.ChoiceMarket:
                    {
                        Debug.Log("Path Version Check Error!! 3") ;
                        int count = UIManager.Instance.GetSubUICount();

                        // Yes goes to the store and No continues to the download list, so this
                        // update is optional, unlike GoToMarket.
                        uMsgBox_YesNo.Value myValue = new uMsgBox_YesNo.Value("", eCautionButtonType.YES_NO, new DelegateDefault(Callback_GoToMarket), 
                                                                                new DelegateDefault(CallBack_NextCreateDownLoadList));
                        // The message shows the local game version joined with "." to the
                        // manager's AppVersion.
                        myValue.SetMsg(string.Format(Constants.STR.NewUpdate_Market, Values.MakeString(Constants.LocalGameVersion.ToString(), ".", patchMgr_.AppVersion)));
                        UIManager.Instance.CloseSubUI(count, new OpenSubUIValue(eSubUI.SU_MSGBOX_YESNO, myValue));
                    }
                    break;

                case Constants.ePatchState.ServerDown:
                    {
                        Debug.Log("Path Version Check Error!! 4") ;

                        uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(Constants.STR.CheckServer, new DelegateDefault(Callback_GoHome));
                        UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, myValue);
                    }
                    break ;
            }
        }

        //버전체크후 에셋버전 검사
        void VersionCheckComplete(int _error, int _count, long _totalSize, string _ErrorMsg = "")
        {
            // A value of 1 means failure. Any other value is treated as success, carrying a file
            // count and a total size.
            if (_error == 1)
            {
                Debug.Log("Version Check Error!!");
                uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(_ErrorMsg, new DelegateDefault(Callback_Exit));
                OpenSubUIValue openValue = new OpenSubUIValue(eSubUI.SU_MSGBOX_OK, myValue);
                UIManager.Instance.CloseSubUI(1, openValue);
            }
            else
            {
                Debug.Log("VersionCheck : " + _error + ", " + _count + ", " + _totalSize);
                // Progress restarts at zero out of _count files.
                this.loading_.SetTotalCount(_count);
                this.loading_.SetLoadCount(0);
                CheckWifiDownload(_totalSize);
            }
        }

        //다운로드 콜백
        void DownLoadComplete(int error, int count, int totalCount, long currentSize, long totalSize, string _ErrorMsg = "")
        {
            if (error == 1)
            {
                uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(_ErrorMsg, new DelegateDefault(Callback_Exit));
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, myValue);
            }
            else
            {
                loading_.SetLoadCount(count);

                // Fraction of bytes done: for example 5000 of 20000 gives 0.25.
                float percent = (float)currentSize / (float)totalSize;
                loading_.SetPercent(percent);
            }
        }

        void CheckWifiDownload(long _totalSize)
        {
            // A positive size asks the player first, and the OK button calls
            // patchMgr_.StartDownload. Zero or less means nothing to fetch, so the version file is
            // checked and completion runs at once.
            if (_totalSize > 0)
            {
                // For example, 2621440 / 0x100000 = 2.5, which is shown as "2.5".
                float _float = _totalSize / (float)0x100000;
                uMsgBox_Ok.Value myValue = new uMsgBox_Ok.Value(string.Format(Constants.STR.DownloadUpdate, _float.ToString("0.0")), new DelegateDefault(this.patchMgr_.StartDownload));
                OpenSubUIValue openValue = new OpenSubUIValue(eSubUI.SU_MSGBOX_OK, myValue);
                UIManager.Instance.CloseSubUI(1, openValue);
            }
            else
            {
                this.patchMgr_.CheckWriteVersionFile() ;
                PatchCompleteCallback();
            }
        }

        //패치완료 콜백
        void PatchCompleteCallback()
        {
            Debug.Log("Patch Complete");
            // The bar is forced full because the offline path and the zero-size path reach this
            // point without any progress updates.
            loading_.SetPercent(1);

            StartCoroutine(MoveUI());
        }

        public void InitDefaultData()
        {
			Constants.GlobalWeight_REAL.Init();
			Constants.GlobalWeight_INT.Init();
			Constants.GlobalWeight_TEXT.Init();
		}

        IEnumerator MoveUI()
        {
            // Bundle setup finishes before the default tables and the car and item sound bundles
            // are loaded.
            yield return StartCoroutine(BundleMgr.Ins.Initialize());
            InitDefaultData();

			// 차량 사운드 번들 etc 로드
			SoundMgr.Instance.LoadBundleCarSound();
            SoundMgr.Instance.LoadBundleItemSound() ;
			// Checks once per frame, so the next main UI opens only after the UI manager releases
			// its lock.
			while (UIManager.Instance.IsMainUILock)
            {
                yield return new WaitForEndOfFrame();
            }

            // When "tutorial_clear" is missing or 0, the player goes to campaign stage 1 as a
            // speed race, with the track read from that stage's campaign table entry.
            int iTutorialFlag = PlayerPrefs.GetInt("tutorial_clear", 0);
            if (iTutorialFlag.Equals(0))
            {
                LobbyToRaceValue uiValue = new LobbyToRaceValue();
                uiValue.GameMode_ = eGameMode.CAMPAIGN;
                uiValue.raceMode_ = ePlayType.Speed;
                uiValue.stageID_ = 1;
                uiValue.trackID_ = DataManager.GetRV3_CampaignModeTable(uiValue.stageID_).TrackIDSpeed;
                UIManager.Instance.OpenMainUI(eMainUI.MU_LOAD_TUTORIAL_RACE, uiValue);
            }
            else
            {
                UIManager.Instance.OpenMainUI(eMainUI.MU_LOADLOBBY);
            }
        }

        /// <summary>
        /// Bound to the no-internet, version-error and download-error boxes; all of them end the
        /// game.
        /// </summary>
        void Callback_Exit()
        {
            GameManager.Instance.Exit();
        }

        void Callback_OfflineAccess()
        {
            PatchCompleteCallback();
        }

        void Callback_FileLoadError()
        {
            GameManager.Instance.Exit();
        }

        void Callback_GoToMarket()
        {

            // The delegate is stored before Exit, so the store page is opened by GameManager's
            // quit handling rather than here.
            GameManager.Instance.DelegateApplicationQuit = new DelegateDefault(OpenMarketUrl);
            GameManager.Instance.Exit();
        }

        void OpenMarketUrl()
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.dorsaren.revolt3");
        }
        /// <summary>
        /// Reached both from the Download state and from the No button of ChoiceMarket, so either
        /// path goes on to build the download list.
        /// </summary>
        void CallBack_NextCreateDownLoadList()
        {
            StartCoroutine( patchMgr_.CreateDownLoadList());
        }
        void Callback_GoHome()
        {
            GameManager.Instance.Exit();
        }
    }
}
