/*
 * Car selection screen shared by the campaign, limit, WGP and multiplayer modes. OnOpen keeps the
 * earlier Value when null is passed, resets the cargo panel, and runs the setup for the current
 * mode. Each setup wires a rebuild callback into cargo_, and three of the modes also wire it into
 * the sort selector, then sets the ticket type and cost on the start button. Race start calls the
 * callback supplied in Value, except in WGP when the selected car's start grade does not match the
 * current GP rank. On close, the new-car flags held in user data are cleared.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
    public class uPopupCargo_Mode : SubUIBase
    {
        #region Value
        public class Value : UIValueBase
        {
            public eGameMode gameMode_;
            /// <summary>
            /// Mode-specific payload. Its runtime type must match gameMode_, because each setup
            /// method casts it to its own type.
            /// </summary>
            public UIValueBase modeValue_;
            public DelegateDefault raceStart_;

            public Value(eGameMode _gameMode, UIValueBase _modeValue, DelegateDefault _raceStart)
            {
                gameMode_ = _gameMode;
                modeValue_ = _modeValue;
                raceStart_ = _raceStart;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField]
        private UISystem.Cargo.uCargoList cargo_ = null;
        [SerializeField]
        private UISystem.Cargo.uBottomMenu bottomMenu_ = null;
        [SerializeField]
        private UISystem.Cargo.uSelectSortType carSortType_ = null;

        [SerializeField]
        private GameObject goMultiRaking = null;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.
        public Value myValue_ = null;
        #endregion;

        #region private, protected function.

        #endregion;

        #region public function


        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_CARGO_MODE; }
        /// <summary>
        /// SubUI가 Open했을시 숨겨야할 Parent UI가 있는지. True면 숨김.
        /// </summary>
        public override bool IsHideParentUI() { return true; }

        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
        {
            // A null value reuses the Value from the earlier open, so the first open must pass one
            // or the gameMode_ check below fails.
            if (_value != null)
            {
                myValue_ = (Value)_value;
            }

            cargo_.InitPanel();

            // A mode other than these four gets no list setup, but the bottom menu still receives
            // the mode.
            if (myValue_.gameMode_ == eGameMode.CAMPAIGN)
            {
                SetCampaignMode();
            }
            else if (myValue_.gameMode_ == eGameMode.LIMIT)
            {
                SetLimitMode();
            }
            else if (myValue_.gameMode_ == eGameMode.WGP)
            {
                SetWGPMode();
            }
            else if (myValue_.gameMode_ == eGameMode.MULTIPLAY)
            {
                SetMultiplayMode();
            }

            bottomMenu_.SetMode(myValue_.gameMode_);

            return base.OnOpen(_value);
        }

        public override System.Collections.IEnumerator OnReopen()
        {
            // Reopening only resets the list items. The mode setup and its callbacks from the last
            // open stay in place.
            cargo_.ItemReset();
            return base.OnReopen();
        }

        public override System.Collections.IEnumerator OnClose()
        {
            // Every car in the new-purchase list has its NewCar_ flag cleared and the list is
            // emptied. The new-car marks therefore last only until this screen closes.
            if (GameManager.Instance.UserData.buyNewCarTableData.Count > 0)
            {
                for (int i = 0; i < GameManager.Instance.UserData.buyNewCarTableData.Count; i++)
                {
                    GameManager.Instance.UserData.buyNewCarTableData[i].NewCar_ = false;
                }
                GameManager.Instance.UserData.buyNewCarTableData.Clear();
            }
            return base.OnClose();
        }

        void Init()
        {
        }


        void SetCampaignMode()
        {
            carSortType_.gameObject.SetActive(true);
            // Throws InvalidCastException if the mode value is not a CampaignModeValue.
            uPopupMode_Campaign.CampaignModeValue _campaignValue = (uPopupMode_Campaign.CampaignModeValue)myValue_.modeValue_;
            bottomMenu_.campaignMenu_.Set(_campaignValue.modeTable_, _campaignValue.IsTutorial_);
            bottomMenu_.SetStartButton(MyData.Data.eTicketType.Battery, _campaignValue.modeTable_.EnterBattery);
            // The same lambda serves both sort changes and car changes. It rebuilds the list from
            // the shared static selectType_ and the campaign row's EnterRC.
            carSortType_.CarSort_ = cargo_.carChangeCallback_ = () =>
            {
                cargo_.SetSort(UISystem.Cargo.uSelectSortType.selectType_, false, _campaignValue.modeTable_.EnterRC);
            };
            carSortType_.SetType();
        }

        void SetLimitMode()
        {
            // Limit mode hides the sort selector because its list comes from the limit group table
            // rather than a sort order.
            carSortType_.gameObject.SetActive(false);
            uLimit_Main.LimitValue _limitValue = (uLimit_Main.LimitValue)myValue_.modeValue_;
            bottomMenu_.campaignMenu_.Set(_limitValue.Table_, false);
            bottomMenu_.SetStartButton(MyData.Data.eTicketType.Battery, _limitValue.Table_.EnterBattery);
            // The group table is fetched again each time the callback runs.
            cargo_.carChangeCallback_ = () =>
            {
                //차량 키 지정
                MyData.Data.RV3_LimitGroupTable limitTable = MyData.Data.DataManager.GetRV3_LimitGroupTable(_limitValue.Table_.GroupNum);
                cargo_.SetLimitList(limitTable, false, _limitValue.Table_.EnterRC);
            };
            // Called at once to build the first list, since limit mode never calls SetType as the
            // other modes do.
            cargo_.carChangeCallback_();
        }

        void SetWGPMode()
        {
            bottomMenu_.gpMenu_.Set(MyData.Data.eGPType.WGP);
            // WGP costs one Ticket to start, multiplayer one Token, and the campaign and limit
            // modes cost the table's EnterBattery.
            bottomMenu_.SetStartButton(MyData.Data.eTicketType.Ticket, 1);

            carSortType_.CarSort_ = cargo_.carChangeCallback_ = () =>  {
                
                // The WGP list is built for the car rank that the GP manager currently holds.
                cargo_.SetGPXCarList(Revolt3.Library.Singleton<Revolt3.Mode.GPMgr>.Instance.curGpxCarRank, UISystem.Cargo.uSelectSortType.selectType_); } ;
            carSortType_.SetType();
        }

        void SetMultiplayMode()
        {
            // Unity's object check lets this field stay unassigned without failing.
            if (goMultiRaking)
            {
                goMultiRaking.SetActive(true);
            }

            carSortType_.gameObject.SetActive(true);
            bottomMenu_.SetStartButton(MyData.Data.eTicketType.Token, 1);
            carSortType_.CarSort_ = cargo_.carChangeCallback_ = () => {
                
                // Passes -1f where the campaign mode passes the table's EnterRC.
                cargo_.SetSort(UISystem.Cargo.uSelectSortType.selectType_, false, -1f);                    
             };
            carSortType_.SetType();
        }

        public void OnClick_OpenMultiRakingPage()
        {
        }

        public void OnClick_RaceStart()
        {
            // The grade check applies only to WGP. A failing car opens an OK message box built
            // from strings 11326 and 11327, and the race is not started.
            if (myValue_.gameMode_ == eGameMode.WGP && !IsValidCarToWGP())
            {
                string title = GameManager.GetString(11326);
                string msg = GameManager.GetString(11327);
                uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(title, msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
            }
            else
            {
                myValue_.raceStart_();
            }
        }

        /// <summary>
        /// Rank D needs BodyStartGrade 1, C needs 2 and B needs 3; any other rank accepts every
        /// car. For example, rank C with a selected car of start grade 1 returns false.
        /// </summary>
        bool IsValidCarToWGP()
        {
            //WGP 참가 제한 조건
            //등급이 D, C, B인 경우 그 등급 필드에서만 참가 가능 합니다.

            if (Revolt3.Library.Singleton<Revolt3.Mode.GPMgr>.Instance.curGpxCarRank == MyData.Data.eCarRankType.D)
            {
                return 1 == GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyStartGrade;
            }
            else if (Revolt3.Library.Singleton<Revolt3.Mode.GPMgr>.Instance.curGpxCarRank == MyData.Data.eCarRankType.C)
            {
                return 2 == GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyStartGrade;
            }
            else if (Revolt3.Library.Singleton<Revolt3.Mode.GPMgr>.Instance.curGpxCarRank == MyData.Data.eCarRankType.B)
            {
                return 3 == GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyStartGrade;
            }
            else
            {
                return true;
            }
        }

        #endregion;
    }
}
