/*
 * Shows the current multiplayer track, sets the remaining-time timer to today's end time, shows
 * the player's match-token count and starts a room join. SetInfo pulls everything from
 * MultiMgr.Instance.Info_ and the user's battery map; it runs on OnEnable, again on Start, and
 * whenever Update sees TodaySeasonNum change. Joining requires at least one Token; otherwise the
 * ticket refill message box opens instead.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.Mode;
using Revolt3.Web;

namespace Revolt3.UI.Multi
{
    public class uMainTrackInfo : MonoBehaviour
    {
        public UILabel Label_Title_TrackInfo;
        public UILabel Label_Title_Direction;
        public UILabel Label_Title_Distance;
        public UILabel Label_Title_Laps;
        public UILabel Label_Title_PlayerMatch;

        public UISystem.uSelectTrackInfo trackInfo_;
        public UILabel Label_TrackName;
        public UITexture Tex_TrackIcon;
        public uTimer Timer_RemainTime;

        public UILabel Label_Direction;
        public UILabel Label_Distance;
        public UILabel Label_Laps;
        public UILabel Label_MatchCount;

		/// <summary>
		/// Season number seen by the last SetInfo; Update compares it with the manager's value to
		/// trigger a refresh.
		/// </summary>
		int TodaySeasonNum;

		void OnEnable()
		{
			SetTitle();
			SetInfo();
		}

		void Start()
        {
            SetInfo();
        }

        void SetTitle()
        {
            // Each optional label is checked before use, so a prefab without it leaves that step
            // out.
            if(Label_Title_TrackInfo)
            {
                Label_Title_TrackInfo.text = GameManager.GetString(Constants.STR.TRACKINFO);
            }

            if (Label_Title_PlayerMatch)
            {
                Label_Title_PlayerMatch.text = GameManager.GetString(Constants.STR.PLAYERMATCH);
            }
        }

        void SetInfo()
        {
			// Recorded first, so Update stops refreshing once this season has been shown.
			TodaySeasonNum = MultiMgr.Instance.Info_.TodaySeasonNum;

            if (Timer_RemainTime)
            {
                Timer_RemainTime.SetEndTime(MultiMgr.Instance.Info_.ToDayEndTime);
            }

            // A missing Token entry is shown as 0 matches.
            if (GameManager.Instance.UserData.MyInfo.battery.ContainsKey(eTicketType.Token))
            {
                if(Label_MatchCount)
                {
                    Label_MatchCount.text = GameManager.Instance.UserData.MyInfo.battery[eTicketType.Token].Count.ToString("0");
                }
            }
            else
            {
                if (Label_MatchCount)
                {
                    Label_MatchCount.text = "0";
                }
            }

            // The track row is looked up by Info_.TrackID and handed, with the lap count, to the
            // track-info widget.
            MyData.Data.RV3_TrackTable table = MyData.Data.DataManager.GetRV3_TrackTable(MultiMgr.Instance.Info_.TrackID);

            trackInfo_.SetInfo(table, MultiMgr.Instance.Info_.Lap);
        }

        void Update()
		{
			if (TodaySeasonNum != MultiMgr.Instance.Info_.TodaySeasonNum)
			{
				SetInfo();
			}
		}

		public void OnClick_Match()
        {
            // Both the key and a positive count are needed; with zero tokens the ticket refill box
            // opens for MULTIPLAY mode.
            if (GameManager.Instance.UserData.MyInfo.battery.ContainsKey(eTicketType.Token) && GameManager.Instance.UserData.MyInfo.battery[eTicketType.Token].Count > 0)
            {
                NetworkManager.Instance.ReqMultiRoomJoin(ReceiveMultiRoomJoin);
            }
            else
            {
                UISystem.uTicketCharge.Value value = new UISystem.uTicketCharge.Value(eGameMode.MULTIPLAY, 0);
                UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_TICKETS_REFRESH, value);
            }
        }

        /// <summary>
        /// Join callback; a nonzero error ends it at once.
        /// </summary>
        public void ReceiveMultiRoomJoin(StateObject peer, int error)
        {
            if (error != 0)
            {
                return;
            }
        }
    }
}
