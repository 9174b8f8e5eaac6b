/*
 * Formats and shows best-lap times on the race result screen. Times arrive in milliseconds and are
 * shown as mm:ss.cc, together with the gap to a comparison time. The three-argument Set also
 * passes a rank to the rank widget and leaves the gap blank when there is no comparison time.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Revolt3.UI.RaceResult
{
    public class uBestLapTime : MonoBehaviour
    {
        public UILabel Label_Title_YourBestTime;
        public uRank Rank;

        public UILabel BestTime;
        public UILabel BestTimeCompare;

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// The title is read again from the string table each time the object is enabled, including
        /// when Set activates it.
        /// </summary>
        void OnEnable()
        {
            SetTitle();
        }

        void SetTitle()
        {
            if (Label_Title_YourBestTime)
            {
                Label_Title_YourBestTime.text = GameManager.GetString(Constants.STR.YOUR_BEST_TIME);
            }
        }

        public void Set (int _BestTime, int _Compare)
        {
            // Splits milliseconds into minutes, seconds and hundredths: 83456 gives 1, 83 % 60 =
            // 23 and 456 / 10 = 45, shown as 01:23.45.
            int min = (_BestTime / (1000 * 60));
            int sec = (_BestTime / 1000 % 60);
            int msec = (_BestTime % 1000 / 10);

            if (BestTime)
            {
                BestTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msec);
            }

            // Abs drops the sign, so the gap is printed with a leading minus whichever time is
            // smaller.
            int diff = Mathf.Abs(_BestTime - _Compare);
            min = (diff / (1000 * 60));
            sec = (diff / 1000 % 60);
            msec = (diff % 1000 / 10);

            if (BestTimeCompare)
            {
                BestTimeCompare.text = string.Format("-{0:00}:{1:00}.{2:00}", min, sec, msec);
            }

            this.gameObject.SetActive(true);
        }

        public void Set(int _Rank, int _BestTime, int _Compare)
        {
            if (Rank != null)
            {
                Rank.Set(_Rank);
            }

            int min = (_BestTime / (1000 * 60));
            int sec = (_BestTime / 1000 % 60);
            int msec = (_BestTime % 1000 / 10);

            if (BestTime)
            {
                BestTime.text = string.Format("{0:00}:{1:00}.{2:00}", min, sec, msec);
            }

            // A comparison value of zero or less counts as no comparison and clears the gap text.
            if (_Compare > 0)
            {
                int diff = Mathf.Abs(_BestTime - _Compare);
                min = (diff / (1000 * 60));
                sec = (diff / 1000 % 60);
                msec = (diff % 1000 / 10);

                if (BestTimeCompare)
                {
                    BestTimeCompare.text = string.Format("-{0:00}:{1:00}.{2:00}", min, sec, msec);
                }
            }
            else
            {
                if (BestTimeCompare)
                {
                    BestTimeCompare.text = string.Empty;
                }
            }

            this.gameObject.SetActive(true);
        }
    }
}
