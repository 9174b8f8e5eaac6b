/*
 * Shows how often the player finished first, second, third or elsewhere, with bold captions,
 * formatted counts and a circle graph of each share.
 */
using UnityEngine;
using Revolt3;
using static Revolt3.User.Data;
using STR = Revolt3.Constants.STR;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 랭킹 정보
    /// </summary>
    public class uRankInfo : MonoBehaviour
    {
        [SerializeField]
        private uBoldLabel labMsg1_;
        [SerializeField]
        private UILabel labValue1_;
        [SerializeField]
        private uBoldLabel labMsg2_;
        [SerializeField]
        private UILabel labValue2_;
        [SerializeField]
        private uBoldLabel labMsg3_;
        [SerializeField]
        private UILabel labValue3_;
        [SerializeField]
        private UILabel labValueOther_;
        [SerializeField]
        private UISystem.UserInfo.uCircleGraph Graph_;

        /// <summary>
        /// The array must hold at least four entries; only indices 0 to 3 are read.
        /// </summary>
        public void Set(int[] _rank)
        {
            // 1등 : _rank[0]
            // 2등 : _rank[1]
            // 3등 : _rank[2]
            // 4등 : _rank[3]

            int rank1 = _rank[0];
            int rank2 = _rank[1];
            int rank3 = _rank[2];
            int rank4 = _rank[3];
            // The total is used only for the graph; the labels show the raw counts.
            int totalCount = rank1 + rank2 + rank3 + rank4;

            labMsg1_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.Ring_1st));
            labValue1_.text = string.Format(Revolt3.Constants.ValueFormat, rank1);

            labMsg2_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.Ring_2nd));
            labValue2_.text = string.Format(Revolt3.Constants.ValueFormat, rank2);

            labMsg3_.Set(uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, GameManager.GetString(STR.Ring_3rd));
            labValue3_.text = string.Format(Revolt3.Constants.ValueFormat, rank3);

            labValueOther_.text = string.Format(Revolt3.Constants.ValueFormat, rank4);

            if(totalCount > 0)
            {
                // Casting to float before dividing keeps the shares fractional: counts 3, 1, 0, 1
                // give a total of 5 and shares of 0.6, 0.2, 0 and 0.2.
                Graph_.Set(((float)rank1) / totalCount,
                        ((float)rank2) / totalCount,
                        ((float)rank3) / totalCount,
                        ((float)rank4) / totalCount);
            }
            else
            {
                // With no races the graph gets a full first-place share instead of a division by
                // zero.
                Graph_.Set(1, 0, 0, 0);
            }
        }
    }
}
