/*
 * Writes a race result into three labels: a rank number with an ordinal suffix, or a win, lose or
 * retire text, clearing the labels that result does not use.
 */
using UnityEngine;

using Revolt3;

using UISystem;

namespace Revolt3.UI
{
    public class uRank : MonoBehaviour
    {
        public UILabel Rank1_3;
        public UILabel Rank1_3_String;
        public UILabel Rank4_8;

        public void SetActive(bool _IsActive)
        {
            gameObject.SetActive(_IsActive);
        }

        /// <summary>
        /// Ranks 1 to 3 get the ST, ND and RD suffixes. Any other value, including 0 or a negative
        /// number, gets TH, so 5 shows "5" with TH. Rank4_8 is always cleared here.
        /// </summary>
        public void Set(int _Rank)
        {
            switch(_Rank)
            {
                case 1:
                    Rank1_3.text = "1";
                    Rank1_3_String.text = Constants.STR.ST;
                    Rank4_8.text = string.Empty;
                    break;
                case 2:
                    Rank1_3.text = "2";
                    Rank1_3_String.text = Constants.STR.ND;
                    Rank4_8.text = string.Empty;
                    break;
                case 3:
                    Rank1_3.text = "3";
                    Rank1_3_String.text = Constants.STR.RD;
                    Rank4_8.text = string.Empty;
                    break;
                default:
                    Rank1_3.text = _Rank.ToString("0");
                    Rank1_3_String.text = Constants.STR.TH;
                    Rank4_8.text = string.Empty;
                    break;
            }
        }

        public void Set(bool _isWin)
        {
            // Clears both rank labels so that only the result text in Rank4_8 shows.
            Rank1_3.text = Rank1_3_String.text = string.Empty;
            Debug.Log("Win? : "+ _isWin);
            if (_isWin)
            {
                Rank4_8.text = Constants.STR.GameResult_Win;
            }
            else
            {
                Rank4_8.text = Constants.STR.GameResult_Lose;
            }
        }

        public void SetRetire()
        {
            Rank1_3.text = Rank1_3_String.text = string.Empty;
            // The retire text comes from the string table by ID.
            Rank4_8.text = GameManager.GetString(10726);
        }
    }
}
