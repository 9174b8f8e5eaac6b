/*
 * Fills one row of the grand-prix summary from a car rank and three counters: it shows the rank
 * name as an icon label, builds a title for the D, C and B ranks, and formats the first-place,
 * second-place and best-rank numbers into their labels.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 전체 레이스 정보에서 레이스별 정보
    /// </summary>
    public class uRaceModeInfo : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTitle_;
        [SerializeField]
        private UILabel labRankIcon_;
        [SerializeField]
        private UILabel labWinCount_;
        [SerializeField]
        private UILabel lab2ndCount_;
        [SerializeField]
        private UILabel labMaxRank_;
        
        public void Set(eCarRankType _rankType, int _winCount, int _2ndCount, int _maxCount)
        {
            // With None the icon label keeps whatever text it already had.
            if(_rankType != eCarRankType.None)
            {
                labRankIcon_.text = _rankType.ToString();
            }

            // Only D, C and B get a title; any other rank, None included, clears the title to an
            // empty string.
            if (_rankType == eCarRankType.D)
            {
                labTitle_.text = Values.MakeString(Revolt3.Constants.STR.WGPRank_D, " ", Revolt3.Constants.STR.GrandPrix);
            }
            else if (_rankType == eCarRankType.C)
            {
                labTitle_.text = Values.MakeString(Revolt3.Constants.STR.WGPRank_C, " ", Revolt3.Constants.STR.GrandPrix);
            }
            else if (_rankType == eCarRankType.B)
            {
                labTitle_.text = Values.MakeString(Revolt3.Constants.STR.WGPRank_B, " ", Revolt3.Constants.STR.GrandPrix);
            }
            else
            {
                labTitle_.text = string.Empty;
            }

            // The first two counts share the TotalCount format, while the best rank uses
            // TotalRank.
            labWinCount_.text = string.Format(Revolt3.Constants.STR.TotalCount, _winCount);
            lab2ndCount_.text = string.Format(Revolt3.Constants.STR.TotalCount, _2ndCount);
            labMaxRank_.text = string.Format(Revolt3.Constants.STR.TotalRank, _maxCount);
        }
    }
}
