/*
 * Sums the campaign, limit and grand-prix race counts into one total and shows it with the
 * accumulated range scaled down by 1000, on Start and on each Set call.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using static Revolt3.User.Data;
using STR = Revolt3.Constants.STR;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 전체 레이스 정보
    /// </summary>
    public class uTotalRace : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTotalCount_;
        [SerializeField]
        private UILabel labTotalRange_;

        void Start()
        {
            Set();
        }

        public void Set()
        {
            int totalCount = GameManager.Instance.UserData.MyInfo.totalrace_campaign
                + GameManager.Instance.UserData.MyInfo.totalrace_limit
                + GameManager.Instance.UserData.MyInfo.totalrace_gp;
            labTotalCount_.text = string.Format(STR.TotalCount, totalCount);
            // Dividing by 1000f gives a float, so 12345 becomes 12.345 before TotalRange formats
            // it.
            labTotalRange_.text = string.Format(STR.TotalRange, GameManager.Instance.UserData.totalRace_.totalRange_ / 1000f);
        }
    }
}
