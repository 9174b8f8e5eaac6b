/*
 * On Start, reads the user's grand-prix record and hands each of the three rank rows its own
 * first-place count, second-place count and best ranking; there is no refresh method, so the rows
 * show the data as it was at that moment.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using static Revolt3.User.Data;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 전체 레이스 정보
    /// </summary>
    public class uRaceInfo : MonoBehaviour
    {
        [SerializeField]
        private uRaceModeInfo rankD_;
        [SerializeField]
        private uRaceModeInfo rankC_;
        [SerializeField]
        private uRaceModeInfo rankB_;

        void Start ()
        {
            Revolt3.User.Data.Info userInfo = GameManager.Instance.UserData.MyInfo;

            rankD_.Set(eCarRankType.D, userInfo.wgp_d_1st_cnt,
                userInfo.wgp_d_2nd_cnt,
                userInfo.wgp_d_best_ranking);
            rankC_.Set(eCarRankType.C, userInfo.wgp_c_1st_cnt,
                userInfo.wgp_c_2nd_cnt,
                userInfo.wgp_c_best_ranking);
            rankB_.Set(eCarRankType.B, userInfo.wgp_b_1st_cnt,
                userInfo.wgp_b_2nd_cnt,
                userInfo.wgp_b_best_ranking);
        }
    }
}
