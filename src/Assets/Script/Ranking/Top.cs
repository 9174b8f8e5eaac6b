/*
 * Drives the ranking screen's tab bar, where car-class tabs choose the leaderboard category and
 * Today, Season and Top tabs choose the period. A click never changes state directly; it sends a
 * ranking request through NetworkManager. Only a successful reply in ReceiveRankingList stores the
 * new selection, recolors the tabs, sets the title and car-rank label and asks the list (Main) to
 * refresh. The live instance is published through the static Ins, which Start sets, and other
 * classes read the current selection through the static Type and SubType properties.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace Revolt3.UI.Ranking
{
    public class Top : MonoBehaviour
    {
        /// <summary>
        /// Set in Start; while it is null the static properties below return the defaults None and
        /// Today instead of throwing.
        /// </summary>
        public static Top Ins = null;
        public static eTAB_TYPE Type
        {
            get
            {
                if (Ins == null)
                {
                    return eTAB_TYPE.None;
                }
                return Ins.Type_;
            }
        }

        public static eRANK_TYPE SubType
        {
            get
            {
                if (Ins == null)
                {
                    return eRANK_TYPE.Today;
                }
                return Ins.SubType_;
            }
        }

        [SerializeField]
        private UILabel         Label_LearderboardTitle;

        [SerializeField]
        private Main            rankListMain;

        [SerializeField]
        private uSelectCarRank  rankSelectBtn;

        /// <summary>
        /// Matched to the tab enum by position: entry i is highlighted when the selected value's
        /// integer equals i + 1, and SubTab follows the same rule for the period.
        /// </summary>
        [SerializeField]
        private TabBtn[]        Tab     = new TabBtn[3];

        [SerializeField]
        private TabBtn[]        SubTab  = new TabBtn[3];

        // TAB
        public eTAB_TYPE   Type_       = eTAB_TYPE.None;
        /// <summary>
        /// Written only by Start and by a successful ReceiveRankingList, so these hold the last
        /// selection the server confirmed, not the last one clicked.
        /// </summary>
        public eRANK_TYPE  SubType_    = eRANK_TYPE.Today;

        #region TAB

        [System.Serializable]
        public class TabBtn
        {
            public UISprite BG;
            public UILabel  Title;
            public UISprite Icon;

            /// <summary>
            /// Applies the pressed or released palette; the icon uses the title's color in both
            /// states, and any unassigned widget is skipped.
            /// </summary>
            public void OnPess(bool _IsPess)
            {
                if (_IsPess)
                {
                    if (BG != null)
                    {
                        BG.color = Constants.Col.OnPessBG;
                    }

                    if (Title != null)
                    {
                        Title.color = Constants.Col.OnPessTitle;
                    }

                    if (Icon != null)
                    {
                        Icon.color = Constants.Col.OnPessTitle;
                    }
                }
                else
                {
                    if (BG != null)
                    {
                        BG.color = Constants.Col.OnReleaseBG;
                    }

                    if (Title != null)
                    {
                        Title.color = Constants.Col.OnReleaseTitle;
                    }

                    if (Icon != null)
                    {
                        Icon.color = Constants.Col.OnReleaseTitle;
                    }
                }
            }

            /// <summary>
            /// Only BG's GameObject is toggled; Title and Icon are not touched here.
            /// </summary>
            public void SetActive(bool _IsVisible)
            {
                if (BG != null)
                {
                    BG.gameObject.SetActive(_IsVisible);
                }
            }
        }

        #region Initialize Function

        void OnDestory()
        {
            Ins = null;
        }

        // 起動後
        void Start()
        {
            // Publishing the instance here lets Main read Type and SubType through the static
            // properties once this component has started.
            Ins = this;
            Ins.SubType_ = eRANK_TYPE.Today;
        }

        #endregion

        #region OnClick

        private void OnClick_Tab(int _Index)
        {
            // Clicking the already-confirmed tab sends nothing; the current sub type is passed
            // along, so switching class keeps the chosen period.
            if (Type_ == (eTAB_TYPE)_Index)
            {
                return;
            }

            SendRankingList((eTAB_TYPE)_Index, SubType_);
        }

        #endregion

        #region eTAB_TYPE

        #endregion

        #region Receive

        public void ReceiveRankingList(NetworkManager.HttpResult _err, int _Index, int _SubIndex, bool bForceUpdate)
        {
            if (_err == NetworkManager.HttpResult.SUCCESS)
            {
                // The selection is stored before ManualUpdate because Main compares its cached
                // values with Top.Type and Top.SubType, which read these fields; in the other
                // order Main would see the old values and could skip the refresh.
                Type_ = (eTAB_TYPE)_Index;
                SubType_ = (eRANK_TYPE)_SubIndex;

                if (rankListMain != null)
                {
                    rankListMain.ManualUpdate(bForceUpdate);
                }

                for (int i = 0; i < Tab.Length; i++)
                {
                    // Tab[0] lights for value 1, Tab[1] for value 2 and so on; a value of 0 or one
                    // past the array's end lights none.
                    if (i == (int)Type_ - 1)
                    {
                        Tab[i].OnPess(true);
                    }
                    else
                    {
                        Tab[i].OnPess(false);
                    }
                }

                for (int i = 0; i < SubTab.Length; i++)
                {
                    if (i == (int)SubType_ - 1)
                    {
                        SubTab[i].OnPess(true);
                    }
                    else
                    {
                        SubTab[i].OnPess(false);
                    }
                }

                // The Multi tab leaves the title label as it was; for the other tabs, any sub type
                // other than Today or Season gets the top-100 text.
                if (Type_ != eTAB_TYPE.Multi)
                {
                    if (SubType_ == eRANK_TYPE.Today)
                    {
                        if (Label_LearderboardTitle != null)
                        {
                            Label_LearderboardTitle.text = Constants.STR.TODAY_RANKING;
                        }
                    }
                    else if (SubType_ == eRANK_TYPE.Season)
                    {
                        if (Label_LearderboardTitle != null)
                        {
                            Label_LearderboardTitle.text = Constants.STR.SEASON_RANKING;
                        }
                    }
                    else
                    {
                        // All
                        if (Label_LearderboardTitle != null) Label_LearderboardTitle.text = Constants.STR.TOP_100_RANKING;
                    }
                }

                if (rankSelectBtn != null)
                {
                    // Only the B, C and D class tabs update the car-rank selector; any other tab
                    // leaves its label unchanged.
                    switch (Type_)
                    {
                        case eTAB_TYPE.B_CLASS:
                            rankSelectBtn.SetSelectedLabel(eCarRankType.B);
                            break;

                        case eTAB_TYPE.C_CLASS:
                            rankSelectBtn.SetSelectedLabel(eCarRankType.C);
                            break;

                        case eTAB_TYPE.D_CLASS:
                            rankSelectBtn.SetSelectedLabel(eCarRankType.D);
                            break;
                    }
                }
            }
            else
            {
                // On failure Type_ and SubType_ keep their previous values, so the highlighted
                // tabs still match the list on screen.
                UISystem.UIManager.OpenErrorPopup(_err);
            }
        }

        #endregion

        private void SendRankingList(eTAB_TYPE _carKind, eRANK_TYPE _RankingType)
        {
            bool bForceUpdate = false;
            // A Top request is not sent as Top: it is replaced by the current sub type and marked
            // as a forced update, so Main rebuilds even though the stored selection may not
            // change.
            if (_RankingType == eRANK_TYPE.Top)
            {
                _RankingType = SubType_;
                bForceUpdate = true;
            }
            NetworkManager.Instance.SendRankingList(_carKind, _RankingType, bForceUpdate, ReceiveRankingList);
        }

        #region OnClick

        public void OnClick_B_ClassTab()
        {
            OnClick_Tab((int)eTAB_TYPE.B_CLASS);
        }

        public void OnClick_C_ClassTab()
        {
            OnClick_Tab((int)eTAB_TYPE.C_CLASS);
        }

        public void OnClick_D_ClassTab()
        {
            OnClick_Tab((int)eTAB_TYPE.D_CLASS);
        }
        #endregion

        #region eRANK_TYPE

        public void OnClick_TodayRakingTab()
        {
            OnClick_RankingTab((int)eRANK_TYPE.Today);
        }

        public void OnClick_SeasonRakingTab()
        {
            OnClick_RankingTab((int)eRANK_TYPE.Season);
        }

        public void OnClick_TopRakingTab()
        {
            OnClick_RankingTab((int)eRANK_TYPE.Top);
        }

        private void OnClick_RankingTab(int _Index)
        {
            // Repeating the confirmed sub type sends nothing; the current class tab is passed
            // along so only the period changes.
            if (SubType_ == (eRANK_TYPE)_Index)
            {
                return;
            }

            SendRankingList(Type_, (eRANK_TYPE)_Index);
        }
        #endregion

        #endregion
    }
}
