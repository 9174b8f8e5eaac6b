/*
 * Shows the multiplayer result panel. Localised titles are applied on every enable. Set displays
 * either the best-lap panel or the plain rank, plus the first reward entry, then activates the
 * panel.
 */
using Revolt3.Library;
using Revolt3.Mode;
using UnityEngine;

namespace Revolt3.UI.RaceResult
{
    public class uMulti : MonoBehaviour
    {
        public UILabel Label_Title_Finished;
        public UILabel Label_Title_PlayRewards;
        public uRank NormalRank;
        public uBestLapTime BestLaptimeRank;

        public uReward Reward;

        private eGameMode GameMode_;
        private MyData.Data.ePlayType ModeType_;

        /// <summary>
        /// Titles are refreshed on every activation, and labels left unassigned are skipped.
        /// </summary>
        private void OnEnable()
        {
            SetTitle();
        }

        private void SetTitle()
        {
            if (Label_Title_Finished)
            {
                Label_Title_Finished.text = GameManager.GetString(Constants.STR.FINISHED);
            }

            if (Label_Title_PlayRewards)
            {
                Label_Title_PlayRewards.text = GameManager.GetString(Constants.STR.PLAY_REWAREDS);
            }
        }
        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        public void Set()
        {
            MultiMgr.ResultInfo stResult = MultiMgr.Instance.Result;

            // Only one rank display is visible: a best time hides the plain rank in favour of the
            // lap-time panel, and the reverse otherwise.
            if (stResult.IsBestTime == true)
            {
                NormalRank.SetActive(false);
                BestLaptimeRank.Set(stResult.MyRank, stResult.MyBestTime, stResult.MyOldBestTime);
            }
            else
            {
                NormalRank.SetActive(true);
                BestLaptimeRank.Hide();
                NormalRank.Set(stResult.MyRank);
            }

            // Only the first reward is shown. An empty list shows 0 LP instead.
            if (stResult.MyRewardValue.Count > 0)
            {
                Reward.Set(stResult.MyRewardValue[0].Type, stResult.MyRewardValue[0].Value, false);
            }
            else
            {
                Reward.Set(MyData.Data.eRewardType.LP, 0, false);
            }

            this.gameObject.SetActive(true);
        }
    }
}
