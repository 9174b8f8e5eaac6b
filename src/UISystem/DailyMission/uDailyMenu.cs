/*
 * Builds the scrollable list of daily mission rows and keeps the user's newDailyCount_ equal to
 * the number of claimable rows. Set must run once to create the rows into item_. After each single
 * claim, a row calls SetDailyRewardCount to recount. OnClick_AcceptAll claims every daily mission
 * in one request, then zeroes the count and moves the claimable rows to Completion.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UISystem.DailyMission
{
    public class uDailyMenu : MonoBehaviour
    {
        [SerializeField] UIScrollView scrollView_;
        [SerializeField] GameObject objPrefab_;
        [SerializeField] UIGrid grid_;
        
        List<uChallengeItem> item_ = new List<uChallengeItem>();

        public void Set()
        {
            UIPanel _panel = scrollView_.GetComponent<UIPanel>();
            // Places the scroll panel one depth above the enclosing panel so the list draws over
            // it.
            _panel.depth = GetComponentInParent<UIPanel>().depth + 1;

            // Counts only the rows actually created, so skipped entries leave no gaps. If the
            // second of three entries is General, the other two rows sit at y 0 and -cellHeight.
            int count = 0;

            for (int i = 0; i < Revolt3.GameManager.Instance.UserData.dailyMissionList_.Count; i++)
            {
                var data = MyData.Data.DataManager.GetRV3_DailyChallangeTable(Revolt3.GameManager.Instance.UserData.dailyMissionList_[i].id_);

                // General-type challenges get no row in this list.
                if (data.DCType == MyData.Data.eChallangeType.General) continue;
                Transform tranItem = ((GameObject)Instantiate(objPrefab_)).transform;
                tranItem.parent = grid_.transform;
                tranItem.localScale = Values.vector3One_;
                tranItem.localPosition = new Vector3(0.0f, -count++ * grid_.cellHeight, 0.0f);
                tranItem.gameObject.SetActive(true);

                uChallengeItem item = tranItem.GetComponent<uChallengeItem>();
                item.SetDailyItem(Revolt3.GameManager.Instance.UserData.dailyMissionList_[i]);
                // After a single claim, the row calls back here to recount.
                item.callback_Success_ = this.SetDailyRewardCount;
                item_.Add(item);
            }
        }

        public void SetAllComplete()
        {
            for (int i = 0; i < item_.Count; i++)
            {
                if (item_[i].GetMissionClear() == true)
                    item_[i].SetState(Revolt3.User.Data.MissionInfo.eCompleteType.Completion);
            }
        }

        /// <summary>
        /// Runs after the claimed row is already in Completion, so that row is no longer counted.
        /// </summary>
        public void SetDailyRewardCount()
        {
            int count = 0;
            for (int i = 0; i < item_.Count; i++)
            {
                if (item_[i].GetMissionClear() == true)
                    ++count;
            }
            Revolt3.GameManager.Instance.UserData.newDailyCount_ = count;
        }

        public void OnClick_AcceptAll()
        {
            // No request is sent while no claimable row is counted.
            if (Revolt3.GameManager.Instance.UserData.newDailyCount_ < 1)
                return;

            Revolt3.NetworkManager.Instance.MissionSuccess_All((int)Revolt3.User.Data.MissionInfo.eType.DAILYMISSION, (int _count) => 
            {
                // The count is cleared first, then the rows still in Success are marked
                // Completion.
                Revolt3.GameManager.Instance.UserData.newDailyCount_ = 0;
                SetAllComplete();
            });
        }
    }
}
