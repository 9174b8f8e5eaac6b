/*
 * Fills the WGP race result panel and handles its replay and Facebook share buttons. Set shows
 * either the rank or a retire mark, the best-lap panel, the total and best lap times, the WGP
 * point labels, a rank-change arrow, and the race type and mode labels. Share builds a message
 * from the best time and the cup name of the current car rank, then uploads a screenshot. The
 * upload result is reported through popups.
 */
using Revolt3.Library;
using Revolt3.Mode;
using UISystem;
using UnityEngine;

namespace Revolt3.UI.RaceResult
{
    public class uGP : MonoBehaviour
    {
        [SerializeField] uRank Rank;
        [SerializeField] uBestLapTime LapTime;

        [SerializeField] UILabel Label_TotalLapTime;
        [SerializeField] UILabel Label_BestLapTime;

        [SerializeField] GameObject goRankUpIcon;
        [SerializeField] UILabel Label_RankUp;

        [SerializeField] UILabel Label_RaceType;
        [SerializeField] UILabel Label_RaceMode;
        [SerializeField] private UILabel Label_NewWGPPoint;
        [SerializeField] private UILabel Label_PrevWGPPoint;

        [SerializeField] private GameObject goShareBtn;

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// The panel is activated before the GameManager check, so without one it is shown but left
        /// unfilled.
        /// </summary>
        public void Set(bool _retire)
        {
            this.gameObject.SetActive(true);
            
            if (GameManager.Instance == null)
            { return; }

            GPMgr.ResultInfo stResult = GPMgr.Instance.Result_;

            if (_retire == true)
            {
                Rank.SetRetire();
            }
            else
            {
                Rank.Set(stResult.MyRank);
            }

            if (stResult.IsBestTime == true)
            {
                LapTime.Set(stResult.MyRank, stResult.MyBestTime, stResult.MyOldBestTime);
            }
            else
            {
                LapTime.Hide();
            }

            // Race times in seconds become milliseconds, then mm:ss.cc. For example, 65.42 s gives
            // 65420 ms, which is "01:05.42".
            int totalTime = (int)(GPMgr.Instance.MyRaceInfo_.FinishLapTime * 1000);
            int bestTime = (int)(GPMgr.Instance.MyRaceInfo_.BestLapTime * 1000);

            int nMinute = totalTime / (1000 * 60);
            int nSec = (totalTime / 1000) % 60;
            int nLabelSec = (totalTime % 1000) / 10;

            if (Label_TotalLapTime) Label_TotalLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", nMinute, nSec, nLabelSec);

            nMinute = bestTime / (1000 * 60);
            nSec = (bestTime / 1000) % 60;
            nLabelSec = (bestTime % 1000) / 10;

            if(Label_BestLapTime) Label_BestLapTime.text = string.Format("{0:00}:{1:00}.{2:00}", nMinute, nSec, nLabelSec);

            #region WGP 포인트 계산 표시 할 경우
            // A retire shows 0 new points and "--". Otherwise the previous total is (play count −
            // 1, floored at 0) times the points per race. For example, a play count of 4 gives 3 ×
            // WGPPointPerRace().
            if (_retire)
            {
                Label_NewWGPPoint.text = string.Format(GameManager.GetString(10988), 0);
                Label_PrevWGPPoint.text = "--";
            }
            else
            {
                Label_NewWGPPoint.text = string.Format(GameManager.GetString(10988), RV3Tools.WGPPointPerRace());
                int cnt = Mathf.Max(0, GPMgr.Instance.WGPInfo_.playCountOfRecentlyPlayedLeague - 1);
                Label_PrevWGPPoint.text = string.Format(GameManager.GetString(10516), cnt * RV3Tools.WGPPointPerRace()); // n-1 번까지 유저의 WGP
            }
            #endregion

            // A positive value shows the arrow upright. A negative value rotates it 180° and shows
            // the absolute value, so -12 shows "12" pointing down. Zero hides the arrow and clears
            // the label. "N0" adds thousands separators.
            int rankUp = stResult.IsRankUp;
            if (rankUp > 0)
            {
                goRankUpIcon.SetActive(true);
                goRankUpIcon.transform.localRotation = Quaternion.identity;
                Label_RankUp.text = rankUp.ToString("N0");
            }
            else if (rankUp < 0)
            {
                goRankUpIcon.SetActive(true);
                goRankUpIcon.transform.localRotation = Quaternion.Euler(0, 0, 180);
                Label_RankUp.text = Mathf.Abs(rankUp).ToString("N0");
            }
            else
            {
                goRankUpIcon.SetActive(false);
                Label_RankUp.text = string.Empty;
            }

            // Speed races get the speed label; every other play type gets the item label.
            Label_RaceType.text = GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.Speed ?
                Constants.STR.SPEED_RACE : Constants.STR.ITEM_RACE;
            // The mode label is only written in WGP mode; otherwise it keeps its previous text.
            if (GameManager.Instance.CurrentGameMode == eGameMode.WGP)
            {
                // 모드 이름 표시
                Label_RaceMode.text = string.Format(Constants.STR.Result_WGPRace, GPMgr.Instance.WGPInfo_.Id, string.Empty);
            }
        }
        public void OnClick_Replay()
        {
            ReplayMgr.Ins.PlayReplay();
        }

        /// <summary>
        /// Best time is formatted as in the campaign share. Only car ranks B, C and D map to a cup
        /// name; any other rank leaves it empty in the message.
        /// </summary>
        public void OnClick_Share()
        {
            int fullTime = GPMgr.Instance.Result_.MyBestTime;
            int totalMinutes = fullTime / (1000 * 60);
            int totalSecs = (fullTime / 1000) % 60;
            int totalFracSecs = (fullTime % 1000) / 10;
            string imageMsg = string.Format("{0:00}:{1:00}.{2:00}", totalMinutes, totalSecs, totalFracSecs);

            string cupName = string.Empty;
            switch(GPMgr.Instance.curGpxCarRank)
            {
                case MyData.Data.eCarRankType.B: cupName = GameManager.GetString(10890); break;
                case MyData.Data.eCarRankType.C: cupName = GameManager.GetString(10887); break;
                case MyData.Data.eCarRankType.D: cupName = GameManager.GetString(10774); break;
            }
            
            string shareMsg = string.Format(Constants.STR.FBShare_GPRaceTime_Desc, cupName, GameManager.Instance.UserData.Nickname, imageMsg);
            FaceBookMgr.Ins.UploadScreenShot(shareMsg, CallbackUpload);
        }

        /// <summary>
        /// Same popup rules as the campaign share callback, except that no analytics event is sent
        /// on success.
        /// </summary>
        private void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            if (_err == NetworkManager.HttpResult.Success)
            {
                uMsgBox_Ok.Value popupValue = new UISystem.uMsgBox_Ok.Value(Constants.STR.FBShare_Success);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, popupValue);
            }
            else if (_ErrorMsg.Length > 0)
            {
                UIManager.OpenPopup(Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg, null);
            }
            else
            {
                UIManager.OpenErrorPopup(_err);
            }
        }
    }
}
