/*
 * Fills and shows the campaign-style race result panel. Set reads the finishing rank from
 * CampaignMgr's result and picks how the rank widget is drawn. It switches on exactly one of the
 * success and fail sub-panels, then writes the race type and mode labels from GameManager's
 * current chapter, group and stage. The Play methods only pass animation triggers on to the
 * success sub-panel.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.UI;
using Revolt3.Mode;
using UnityEngine.UI;

namespace Revolt3.UI.RaceResult
{
    public class uCampaign : MonoBehaviour
    {
        public uRank Rank;

        public uCampaignSuccess goSuccess;
        public uCampaignFail goFail;

        [SerializeField] UILabel Label_RaceType;
        [SerializeField] UILabel Label_RaceMode;

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void PlaySubChallenge1()
        {
            goSuccess.PlaySubChallenge1();
        }

        public void PlaySubChallenge2()
        {
            goSuccess.PlaySubChallenge2();
        }

        public void PlayMainRewardAniEF()
        {
            goSuccess.PlayMainRewardAniEF();
        }

        public void PlayTotalRewardAniEF()
        {
            goSuccess.PlayTotalRewardAniEF();
        }

        /// <summary>
        /// The checks run in order: a retire overrides everything, a campaign boss stage shows pass
        /// or fail instead of a place, and any other case shows the numeric rank.
        /// </summary>
        public void Set(bool _IsSuccess, eGameMode _GameMode, ePlayType _PlayType, bool _IsRetire)
        {
            CampaignMgr.ResultInfo info = CampaignMgr.Instance.Result;

            if(_IsRetire)
            {
                Rank.SetRetire();
            }
            else if(_GameMode == eGameMode.CAMPAIGN && GameManager.Instance.CurrentStageTable.StageType == eStageType.Boss)
            {
                Rank.Set(_IsSuccess);
            }
            else
            {
                Rank.Set(info.MyRank);
            }

            if (_IsSuccess)
            {
                goSuccess.gameObject.SetActive(true);
                goFail.gameObject.SetActive(false);
            }
            else
            {
                goSuccess.gameObject.SetActive(false);
                goFail.gameObject.SetActive(true);
            }

            // Speed maps to the speed race string, and every other play type is labelled as an
            // item race.
            Label_RaceType.text = (_PlayType == ePlayType.Speed) ? Constants.STR.SPEED_RACE : Constants.STR.ITEM_RACE;

            // Without a GameManager instance, the mode label falls back to chapter or group 1,
            // stage 1. Modes other than campaign and limit leave the label untouched.
            if (GameManager.Instance != null)
            {
                if (_GameMode == eGameMode.CAMPAIGN)
                {
                    Label_RaceMode.text = string.Format(Constants.STR.Result_CampaignMode, GameManager.Instance.CurrentChapterNum, GameManager.Instance.CurrentStageNum);
                }
                else if (_GameMode == eGameMode.LIMIT)
                {
                    Label_RaceMode.text = string.Format(Constants.STR.Result_LimitMode, GameManager.Instance.CurrentGroupNum, GameManager.Instance.CurrentStageNum);
                }
            }
            else
            {
                if (_GameMode == eGameMode.CAMPAIGN)
                {
                    Label_RaceMode.text = string.Format(Constants.STR.Result_CampaignMode, 1, 1);
                }
                else if (_GameMode == eGameMode.LIMIT)
                {
                    Label_RaceMode.text = string.Format(Constants.STR.Result_LimitMode, 1, 1);
                }
            }
            
            // The panel is activated only after all of its labels are filled.
            this.gameObject.SetActive(true);
        }
    }
}
