/*
 * Drives the matchmaking screen: polls MultiMgr twice a second, shows a wait ring while matching
 * and a countdown once the state becomes MatchingEnd, and starts the race when the countdown runs
 * out. Player slots and the description are rebuilt only when the count of UserList changes.
 * OnEnable resets PlayerCount so the slots are refilled on the next tick, and Start arms the
 * polling timer.
 */
using static Revolt3.Constants;
using Revolt3.Mode;
using UnityEngine;

namespace Revolt3.UI.Multi
{
    public class uMatching : MonoBehaviour
    {
        public UILabel Label_Title_Players;
        public UILabel Label_Title_Sec;
        public UILabel Label_Desc;

        public GameObject goWaitRing;

        public GameObject goCountDown;
        public UILabel Label_CountDownNum;

        /// <summary>
        /// One slot per possible user; SetInfo indexes it from 0 to MaxUserCount - 1.
        /// </summary>
        public uMatchingPlayer[] UserInfos = new uMatchingPlayer[Constants.Multi.MaxUserCount];

        /// <summary>
        /// Next time Update may poll; 0 means polling has not been armed by Start.
        /// </summary>
        float UpdateTime;
        int PlayerCount;
        MultiMgr.eSTATE State_;
        float countDownTime;

        string base_desc;
        string Joining_players;

        void OnEnable()
        {
            SetTitle();

            PlayerCount = 0;
            if (Label_Desc)
            {
                Label_Desc.text = string.Empty;
            }
        }

        void Start()
        {
            UpdateTime = Time.time;

            if (goWaitRing)
            {
                goWaitRing.SetActive(true);
            }

            if (goCountDown)
            {
                goCountDown.SetActive(false);
            }
        }

        void SetTitle()
        {
            if (Label_Title_Players)
            {
                Label_Title_Players.text = GameManager.GetString(STR.PLAYERS);
            }

            if (Label_Title_Sec)
            {
                Label_Title_Sec.text = STR.TimeS;
            }

            if (Label_Desc)
            {
                // The format strings are loaded only when Label_Desc exists, and SetInfo reads
                // them only under the same check.
                Joining_players = GameManager.GetString(STR.Joining_players);
                Label_Desc.text = Joining_players;

                base_desc = GameManager.GetString(STR.Matching_players);
            }
        }

        void Update()
        {
            // Throttle: the work below runs at most once every 0.5 s.
            if (UpdateTime == 0f || UpdateTime > Time.time)
            {
                return;
            }

            UpdateTime = Time.time + 0.5f;

            if (State_ != MultiMgr.Instance.State_)
            {
                State_ = MultiMgr.Instance.State_;

                if (State_ == MultiMgr.eSTATE.MatchingEnd)
                {
                    // The countdown target is four seconds from the tick that saw MatchingEnd,
                    // which can be up to 0.5 s after the state changed.
                    countDownTime = Time.time + 4f;

                    goWaitRing.SetActive(false);
                    goCountDown.SetActive(true);
                }
                else
                {
                    goWaitRing.SetActive(true);
                    goCountDown.SetActive(false);
                }
            }

            if (PlayerCount != MultiMgr.Instance.UserList.Count)
            {
                SetInfo();
            }

            UpdateCountDown();
        }

        void UpdateCountDown()
        {
            if (State_ != MultiMgr.eSTATE.MatchingEnd)
            {
                return;
            }

            // The cast truncates toward zero: 3.7 s left shows 3, and -0.5 s still gives 0, so
            // StartMultiRace fires only once the time is at least a second past countDownTime.
            int cnt = (int)(countDownTime - Time.time);
            if (cnt < 0)
            {
                cnt = 0;
                MultiMgr.Instance.StartMultiRace();
            }

            if (Label_CountDownNum)
            {
                Label_CountDownNum.text = cnt.ToString("0");
            }
        }

        void SetInfo()
        {
            PlayerCount = MultiMgr.Instance.UserList.Count;
            if (Label_Desc)
            {
                // With more than one player, base_desc gets the count and the maximum, e.g. "3"
                // and MaxUserCount; a lone player sees the joining text.
                if (PlayerCount > 1)
                {
                    Label_Desc.text = string.Format(base_desc, PlayerCount.ToString("0"), Constants.Multi.MaxUserCount.ToString());
                }
                else
                {
                    Label_Desc.text = Joining_players;
                }
            }

            for (int i = 0; i < Constants.Multi.MaxUserCount; ++i)
            {
                if (i < MultiMgr.Instance.UserList.Count)
                {
                    UserInfos[i].Set(
                        MultiMgr.Instance.UserList[i].pic_url,
                        MultiMgr.Instance.UserList[i].nationflag,
                        MultiMgr.Instance.UserList[i].name);
                }
                else
                {
                    // Empty slots show waiting while others are joining, and unavailable when only
                    // one player is in the list.
                    if (PlayerCount > 1)
                    {
                        UserInfos[i].Waiting();
                    }
                    else
                    {
                        UserInfos[i].Unavailable();
                    }
                }
            }
        }
    }
}
