/*
 * Holds the widget references for one row of the recent finished-race list: track, play date,
 * length, rank, a rank message and three time parts, plus two public indices. It declares no
 * methods, so the private fields are set only through the Inspector, and the two indices by the
 * Inspector or other code.
 */
using UnityEngine;
using Revolt3;
using Revolt3.UI;
using MyData.Data;
using static Revolt3.User.Data;
using Revolt3.User;
using static Revolt3.User.ControlInfo;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 최근 완주 레이스 리스트 아이템
    /// </summary>
    public class uRaceRecordItem : MonoBehaviour
    {
        /// <summary>
        /// 트랙이름
        /// </summary>
        [SerializeField]
        private UILabel labValueTrack_;
        /// <summary>
        /// 플레이 일자
        /// </summary>
        [SerializeField]
        private UILabel labValuePlayed_;
        /// <summary>
        /// 트랙길이
        /// </summary>
        [SerializeField]
        private UILabel labValueLength_;
        /// <summary>
        /// 순위
        /// </summary>
        [SerializeField]
        private UILabel labValueRank_;
        /// <summary>
        /// 순위 에러메시지
        /// </summary>
        [SerializeField]
        private UILabel labValueMsg_;
        [SerializeField]
        private uWidgetWithLabel wwlTimeM_;
        [SerializeField]
        private UILabel labTimeM_;
        [SerializeField]
        private uWidgetWithLabel wwlTimeS_;
        [SerializeField]
        private UILabel labTimeS_;
        [SerializeField]
        private uWidgetWithLabel wwlTimeSS_;
        [SerializeField]
        private UILabel labTimeSS_;

        /// <summary>
        /// Public fields are serialized by Unity as well, so these indices can also be set in the
        /// Inspector.
        /// </summary>
        public int index_;
        public int listIndex_;
    }
}
