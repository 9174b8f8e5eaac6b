/*
 * Multiplayer main board reward panel. Start writes the localized titles, then SetInfo fills the
 * season countdown and two rows of three reward slots. The LP row shows the next three LP
 * thresholds the player has not yet reached. The race-end row shows the first three rank reward
 * rows. The buttons open the full LP and season reward lists.
 */
using UnityEngine;
using System.Collections.Generic;
using UISystem;
using Revolt3;
using Revolt3.Mode;
using Revolt3.Library;
using MyData.Data;

namespace Revolt3
{
    namespace UI
    {
        namespace Multi
        {
            /// <summary>
            /// 멀티 메인보드 - 리워드 칸
            /// </summary>
            public class uMainReward : MonoBehaviour
            {
                #region 스트링

                /// <summary>
                /// RACE ENDS
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_RaceEnds = null;

                /// <summary>
                /// in
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_In = null;

                /// <summary>
                /// LEADER POINT REWARDS
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_LeaderPointRewards = null;

                /// <summary>
                /// RACE ENDS LEADERBOARD REWARDS
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_RaceEndsLeaderboardRewards = null;

                /// <summary>
                /// 남은 시간
                /// </summary>
                [SerializeField]
                public uTimer RemainTime = null;

                #endregion                
                

                #region 보상 항목
                
                /// <summary>
                /// LP
                /// </summary>
                [SerializeField]
                public uMainRewardItem[] LPRewards = new uMainRewardItem[3];

                /// <summary>
                /// 레이스 종료 보상
                /// </summary>
                [SerializeField]
                public uMainRewardItem[] RaceEndsRewards = new uMainRewardItem[3];


                #endregion


                /// <summary>
                /// index
                /// </summary>
                int Index = 0;

                #region 기본 활성화/비활성화

                /// <summary>
                /// Start
                /// </summary>
                void Start()
                {
                    // Titles are set before the data so the labels are filled even if SetInfo
                    // reads incomplete data.
                    SetTitle();
                    SetInfo();
                }

                /// <summary>
                /// UI 세팅 - Title
                /// </summary>
                void SetTitle()
                {
                    Label_Title_RaceEnds.text = GameManager.GetString(Constants.STR.RACEENDS);
                    Label_Title_In.text = GameManager.GetString(Constants.STR.IN);
                    Label_Title_LeaderPointRewards.text = GameManager.GetString(Constants.STR.LEADER_POINT_REWARDS);
                    Label_Title_RaceEndsLeaderboardRewards.text = GameManager.GetString(Constants.STR.RACE_ENDS_LEADERBOARDR_EWARDS);
                }
                #endregion

                #region UI
                /// <summary>
                /// 정보 세팅
                /// </summary>
                public void SetInfo()
                {
                    // 남은시간
                    RemainTime.SetEndTime(Singleton<MultiMgr>.Instance.Info_.SeasionEndTime);

                    // LP 보상
                    MyData.Data.RV3_MultiplayLPRewardTable[] _LPTableList = MyData.Data.DataManager.GetRV3_MultiplayLPRewardTables();
                    // _Index counts filled LP slots, separately from i, because rows that are
                    // already reached are skipped without using a slot.
                    int _Index = 0;
                    for (int i = 0; i < _LPTableList.Length; ++i)
                    {
                        // Rows whose LPValue is at or below the current LP are skipped. For
                        // example, with CurrentLP 250 and rows of 100, 200, 300, 400, 500 and 600,
                        // the slots get 300, 400 and 500. A row equal to 250 would also be
                        // skipped.
                        if (_LPTableList[i].LPValue <= Singleton<MultiMgr>.Instance.Info_.CurrentLP)
                            continue;

                        LPRewards[_Index].SetInfo(_LPTableList[i]);
                        _Index++;

                        // Three matches the size of LPRewards, so the loop stops once every slot
                        // is filled.
                        if (_Index >= 3)
                            break;
                    }

                    // 레이스 종료
                    MyData.Data.RV3_MultiplayRankRewardTable[] _RankTableList = MyData.Data.DataManager.GetRV3_MultiplayRankRewardTables();
                    // Rank rows are taken in table order into slots 0 to 2, without filtering.
                    for (int i = 0; i < 3; ++i)
                    {
                        RaceEndsRewards[i].SetInfo(_RankTableList[i]);
                    }
                }
                #endregion

                #region UI 동작
                /// <summary>
                /// Open LP Reward List
                /// </summary>		
                public void OnClick_OpenLPRewardList()
                {
                    // The list popups open with no value; they load their own data.
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_LP_REWARD_LIST, null);
                }

                /// <summary>
                /// Open Racde Ends Reward List
                /// </summary>
                public void OnClick_OpenRacdeEndsRewardList()
                {
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_SEASON_REWARD_LIST, null);
                }
                #endregion
            }
        }
    }
}
