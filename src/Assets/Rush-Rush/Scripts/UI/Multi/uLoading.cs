/*
 * Multiplayer loading screen. OnEnable writes the localized titles each time the object is
 * enabled. Start runs Set once to show the season number and one name plate per player in
 * MultiMgr's user list, and hides the plates that are not used.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Mode;
using Revolt3.Library;

namespace Revolt3
{
    namespace UI
    {
        namespace Multi
        {
            /// <summary>
            /// Loading 이미지
            /// </summary>
            public class uLoading : MonoBehaviour
            {
                /// <summary>
                /// Title : MULTIPLAY RACE
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_MultiplayRace = null;

                /// <summary>
                /// Title : No
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_No = null;

                /// <summary>
                /// Title : TRACK
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_Track = null;

                /// <summary>
                /// Title : PLAYERS
                /// </summary>
                [SerializeField]
                public UILabel Label_Title_PLAYERS = null;

                /// <summary>
                /// No
                /// </summary>
                [SerializeField]
                public UILabel Label_No = null;

                /// <summary>
                /// Mode
                /// </summary>
                [SerializeField]
                public UILabel Label_Mode = null;

                /// <summary>
                /// Tip
                /// </summary>
                [SerializeField]
                public UILabel Label_Tip = null;

                /// <summary>
                /// 유저 수
                /// </summary>
                int PlayerCount = 0;

                /// <summary>
                /// 유저 정보
                /// </summary>
                [SerializeField]
                public uUserName[] UserInfos = new uUserName[Constants.Multi.MaxUserCount];

                #region 기본 활성화/비활성화

                /// <summary>
                /// Titles are refreshed on every enable, not only the first one, so re-showing the
                /// screen rewrites them.
                /// </summary>
                private void OnEnable()
                {
                    SetTitle();
                }

                /// <summary>
                /// Start
                /// </summary>
                private void Start()
                {
                    // Set runs only once, on the first frame. User list changes after that are not
                    // shown.
                    Set();
                }

                /// <summary>
                /// UI 세팅 - Title
                /// </summary>
                private void SetTitle()
                {
                    // Each title label is optional; a missing one is skipped rather than written.
                    if (Label_Title_MultiplayRace)
                        Label_Title_MultiplayRace.text = GameManager.GetString(Constants.STR.MULTIPLAYRACE);

                    if (Label_Title_No)
                        Label_Title_No.text = GameManager.GetString(Constants.STR.NumberNo);

                    if (Label_Title_Track)
                        Label_Title_Track.text = GameManager.GetString(Constants.STR.TRACK_comma);

                    if (Label_Title_PLAYERS)
                        Label_Title_PLAYERS.text = GameManager.GetString(Constants.STR.PLAYERS_comma);
                }

                #endregion

                #region 기본기능

                /// <summary>
                /// Update
                /// </summary>
                private void Update()
                {

                }
                #endregion

                #region UI 동작

                /// <summary>
                /// 세팅
                /// </summary>
                private void Set()
                {
                    // 시즌 No.
                    if (Label_No)
                        Label_No.text = Singleton<MultiMgr>.Instance.Info_.TodaySeasonNum.ToString("0");

                    // 플레이어 수
                    PlayerCount = Singleton<MultiMgr>.Instance.UserList.Count;

                    // The loop runs over every slot up to MaxUserCount, not over the user list, so
                    // unused slots are reached too. For example, with three users and four slots,
                    // slots 0 to 2 are filled and slot 3 is hidden.
                    for (int i = 0; i < Constants.Multi.MaxUserCount; ++i)
                    {
                        // The user list is read again on each pass, so its count decides which
                        // slots are filled.
                        if (i < Singleton<MultiMgr>.Instance.UserList.Count)
                        {
                            // Each plate gets the user's picture URL, nation flag and name, in
                            // list order.
                            UserInfos[i].Set(Singleton<MultiMgr>.Instance.UserList[i].pic_url,
                                Singleton<MultiMgr>.Instance.UserList[i].nationflag,
                                Singleton<MultiMgr>.Instance.UserList[i].name,
                                false);
                        }
                        else
                        {
                            // Unused slots are hidden, not cleared. Their earlier content stays on
                            // the inactive object.
                            UserInfos[i].gameObject.SetActive(false);
                        }
                    }
                }
                #endregion
            }
        }
    }
}
