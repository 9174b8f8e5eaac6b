/*
 * Shows one box reward card after a race result, then moves on to the next result screen. In
 * campaign and limit modes the card takes the first entry of CampaignMgr's BoxReward list; if that
 * list is empty the card is skipped and MoveNext advances without waiting for input. Otherwise
 * StartAni flips the card after one second, and the end of the rotation reveals the Continue
 * button, whose handler picks the next screen.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

using Revolt3;
using Revolt3.Library;
using static Revolt3.NetworkManager;
using Revolt3.UI;
using Revolt3.UI.Card;
using Revolt3.Mode;

namespace UISystem
{
    public class uRaceRsult_Box_Rewards : SubUIBase
    {
        UIRaceRsultValue Value_;

        [SerializeField]
        private Main Reward;

        [SerializeField]
        private GameObject ContinueBtn;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_RACE_RESULT_BOX_REWARDS;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            if (ContinueBtn)
            {
                ContinueBtn.SetActive(false);
            }

            // The open value must be a UIRaceRsultValue; the cast throws for any other type.
            Value_ = (UIRaceRsultValue)_value;

            bool check = true;

            Reward.VisibleBack();

            // Only these modes assign reward values here; in other modes check stays true and the
            // card animates without a call to Reward.Set.
            if ((Value_.GameMode_ == eGameMode.CAMPAIGN) ||
                 (Value_.GameMode_ == eGameMode.LIMIT))
            {
                if (Singleton<CampaignMgr>.Instance.Result.BoxReward.Count > 0)
                {
                    // Only the first box reward is shown; any further entries go unused on this
                    // screen.
                    ResultReward reward = Singleton<CampaignMgr>.Instance.Result.BoxReward[0];
                    Reward.Set(reward.Type, reward.Index, reward.Value);
                }
                else
                {
                    StartCoroutine(MoveNext());
                    check = false;
                }
            }

            if (check)
            {
                StartCoroutine(StartAni());
            }

            yield return null;
        }

        public override void OnKeyEscape()
        {
            uExitMenu.Instance.Event_CancelBtn();
        }

        /// <summary>
        /// Waits one second, disables the card's button, then runs a 0.5 s rotation whose
        /// completion calls FinishRotation.
        /// </summary>
        IEnumerator StartAni()
        {
            yield return new WaitForSeconds(1.0f);

            Reward.EnableBtn(false);
            Reward.Set(true);
            Reward.StartTweenRotation(0.5f, true, FinishRotation);
        }

        void FinishRotation()
        {
            if (ContinueBtn)
            {
                ContinueBtn.SetActive(true);
            }
        }

        /// <summary>
        /// Successful races go to the random rewards screen when RndReward has entries. Otherwise
        /// they go to the second rewards screen when the lottery holds three or more rewards, and
        /// to the level rewards if neither holds. Failed races go to the finish screen.
        /// </summary>
        public void OnClick_Continue()
        {
            if (Value_.IsSuccess)
            {
                var info = Singleton<CampaignMgr>.Instance.Result;

                if (info.RndReward.Count > 0)
                {
                    UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_));
                }
                else if (info.LotteryReward.Reward.Count >= 3)
                {
                    UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_));
                }
                else
                {
                    // 캠페인결과 
                    Singleton<CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_);
                }
            }
            else
            {
                UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_));
            }
        }

        /// <summary>
        /// Follows the same routing as OnClick_Continue, but checks each call's bool result and
        /// tries again at the end of every frame until one returns true.
        /// </summary>
        IEnumerator MoveNext()
        {
            bool check = true;

            while (check)
            {
                if (Value_.IsSuccess)
                {
                    var info = Singleton<CampaignMgr>.Instance.Result;

                    if (info.RndReward.Count > 0)
                    {
                        if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS, Value_)))
                        {
                            check = false;
                        }
                    }
                    else if (info.LotteryReward.Reward.Count >= 3)
                    {
                        if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_POTENTIAL_REWARDS2, Value_)))
                        {
                            check = false;
                        }
                    }
                    else
                    {
                        if (Singleton<CampaignMgr>.Instance.OpenRaceResult_LevelRewards(Value_))
                        {
                            check = false;
                        }
                    }
                }
                else
                {
                    if (UIManager.Instance.CloseSubUI(1, new OpenSubUIValue(eSubUI.SU_RACE_RESULT_FINISH, Value_)))
                    {
                        check = false;
                    }
                }

                yield return new WaitForEndOfFrame();
            }
        }
    }
}
