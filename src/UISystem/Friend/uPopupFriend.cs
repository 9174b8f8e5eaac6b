/*
 * Runs a three-tab friends popup: tab 0 lists current friends, tab 1 shows friend search results
 * and the search controls, and tab 2 lists pending invites with an accept-all button. SelectTab
 * and the server callbacks all lead into Set, which fills a pool of uItem rows from the lists held
 * in GameManager.Instance.UserData and records the shown tab in nowSelect. Each request shows the
 * loading overlay and sets clickTime half a second ahead. That value both blocks repeat clicks and
 * delays the callback's redraw through Invoke, so the overlay stays up at least until then. Failed
 * requests keep their result code in FriendSearch_Err for the delayed error popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using Revolt3.UI.Card;
using UISystem.Lobby;

namespace UISystem.Friend
{
    public class uPopupFriend : SubUIBase
    {
        [SerializeField]
        private UIScrollView ScrollView;

        [SerializeField]
        private UIPanel Panel_ScrollView;

        [SerializeField]
        private UIPanel Panel_ArrowBar;

        /// <summary>
        /// One widget per tab; OnOpen passes each its index and SelectTab as the click handler, so
        /// the array order is the tab order that Set uses.
        /// </summary>
        [SerializeField]
        private uTopMenuWidget[] topMenu = new uTopMenuWidget[3];

        [SerializeField]
        private UILabel TotalCount;

        [SerializeField]
        private GameObject SearchReady;

        [SerializeField]
        private GameObject SearchBar;

        [SerializeField]
        private GameObject AllAcceptBtn;

        [SerializeField]
        private GameObject FaceBookBtn;

        [SerializeField]
        private UIInput NewSearchFirend;

        public enum SearchType
        {
            facebook = 0,
            dorsaren = 1,
        }

        /// <summary>
        /// Points at the live popup from Awake until OnDestroy so other code can reach it; it is
        /// null while none exists.
        /// </summary>
        public static uPopupFriend Ins = null;

        [SerializeField]
        private List<uItem> list = new List<uItem>();

        /// <summary>
        /// Search kind sent to the server as the enum's name via ToString; the two
        /// OnClick_SearchReady handlers switch it.
        /// </summary>
        private SearchType type = SearchType.dorsaren;

        /// <summary>
        /// Index of the tab last drawn by Set; it starts at -1 so the first draw counts as a tab
        /// change.
        /// </summary>
        private int nowSelect = -1;

        /// <summary>
        /// Realtime deadline half a second after the last request. Clicks before it are ignored,
        /// and callbacks wait until it passes before redrawing. Zero means no request has been made
        /// yet.
        /// </summary>
        private float clickTime = 0;

        /// <summary>
        /// Result code held between a failed callback and the delayed Invoke_OpenErrorPopup that
        /// shows it.
        /// </summary>
        private Revolt3.NetworkManager.HttpResult FriendSearch_Err;

        void OnDestroy()
        {
            Ins = null;
        }

        void Awake()
        {
            Ins = this;
        }

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_FRIEND;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Layers the two child panels just above the popup's own panel; for example, a parent
            // depth of 10 gives the scroll list 11 and the arrow bar 12.
            var depth = this.GetComponentInParent<UIPanel>().depth;
            Panel_ScrollView.depth = depth + 1;
            Panel_ArrowBar.depth = depth + 2;

            for (int i = 0; i < topMenu.Length; ++i)
            {
                topMenu[i].Set(i, SelectTab);
            }

            // Always reopens on the friends tab. nowSelect keeps its earlier value, so the scroll
            // position is reset only if the last shown tab was a different one.
            SelectTab(0);
            return base.OnOpen(_value);
        }

        public override void OnBtnClose()
        {
            if (uLeaderboard.Ins != null)
            {
                uLeaderboard.Ins.OnClick_Open();
            }

            base.OnBtnClose();
        }
        /// <summary>
        /// Clears the selection on every row whose Slot differs from the clicked one; the clicked
        /// row is left as it is.
        /// </summary>
        public void OnSelectedItem(int _Slot)
        {
            for (int i = 0, count = list.Count; i < count; ++i)
            {
                if (list[i].Slot != _Slot)
                {
                    list[i].NoneSelect();
                }
            }
        }
        /// <summary>
        /// Redraws the current tab from the cached lists without sending a request.
        /// </summary>
        public void OnResetTab()
        {
            Set(nowSelect);
        }

        private void SelectTab(int _index)
        {
            // Fetches the invite list only when switching into tab 2 from another tab; nowSelect
            // still holds the old tab here because Set updates it afterward. The tab is drawn at
            // once from the cached list and drawn again when the callback's Invoke fires.
            if (nowSelect != _index && _index == 2)
            {
                GameManager.Instance.ShowLoading(true);
                clickTime = Time.realtimeSinceStartup + 0.5f;

                NetworkManager.Instance.SendFriendInviteList(Callback_FriendInviteList);
            }

            for (int i = 0; i < topMenu.Length; ++i)
            {
                if (i == _index)
                {
                    topMenu[i].SetActive(true);
                    Set(i);
                }
                else
                {
                    topMenu[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// On success, stores the invites and schedules the redraw no earlier than clickTime and at
        /// least 0.1 s out. For example, a reply 0.2 s after the click waits another 0.3 s, while a
        /// reply after 0.7 s waits 0.1 s.
        /// </summary>
        private void Callback_FriendInviteList(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
        {
            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                GameManager.Instance.UserData.FromJsonObjectWaitInvateFriendList(_json);

                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                Invoke("Invoke_SetFriendList", time);
            }
            else
            {
                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                FriendSearch_Err = _err;
                Invoke("Invoke_OpenErrorPopup", time);
            }
        }

        void SetFacebookBtn(bool _active)
        {
            FaceBookBtn.SetActive(_active);
        }

        /// <summary>
        /// Fills the rows for one tab: pooled rows are reused by index, extra rows are cloned from
        /// list[0] and added to the pool, and rows past the tab's count are hidden. The three
        /// branches differ in their source list, the header controls they show and the header text.
        /// </summary>
        private void Set(int _Slot)
        {
            int count = 0;
            if (_Slot == 0)
            {
                var max = GameManager.Instance.UserData.MaxInGameFriendCount;
                count = GameManager.Instance.UserData.FriendList.Count;
                SearchReady.SetActive(false);
                SearchBar.SetActive(false);
                AllAcceptBtn.SetActive(false);
                SetFacebookBtn(false);
                
                

                // The friends header shows MaxInGameFriendCount against the fixed total, not the
                // number of rows drawn.
                TotalCount.text = string.Format(Constants.STR.Friends_Total, max.ToString("0"), Constants.Total_Friends_Count.ToString());

                for (int i = 0; i < count; ++i)
                {
                    if (i < list.Count)
                    {
                        list[i].Set((eTAB)_Slot, i);
                        continue;
                    }

                    // New rows are parented to the scroll view and stacked 55 units apart, so row
                    // 6 sits at y = -330.
                    Transform t = Instantiate(list[0]).transform;
                    t.parent = ScrollView.transform;
                    t.localPosition = new Vector3(0, -55 * i, 0);
                    t.localScale = Values.vector3One_;
                    var item = t.GetComponent<uItem>();
                    item.Set((eTAB)_Slot, i);
                    list.Add(item);
                }
            }
            else if (_Slot == 1)
            {
				count = GameManager.Instance.UserData.SearchFriendList.Count;
				// Only entering tab 1 from another tab resets the search controls to the ready
				// state; a redraw after a search keeps the search bar open.
				if (nowSelect != _Slot)
				{
                    SearchReady.SetActive(true);
                    SearchBar.SetActive(false);
                }
				AllAcceptBtn.SetActive(false);
                // The FaceBook button appears only while there are no search results.
                if (count == 0)
                {
                    SetFacebookBtn(true);
                }
                else
                {
                    SetFacebookBtn(false);
                }

				TotalCount.text = string.Format(Constants.STR.Friends_Total, GameManager.Instance.UserData.MaxInGameFriendCount.ToString("0"), Constants.Total_Friends_Count.ToString());

				for (int i = 0; i < count; ++i)
                {
                    if (i < list.Count)
                    {
                        list[i].Set((eTAB)_Slot, i);
                        continue;
                    }

                    Transform t = Instantiate(list[0]).transform;
                    t.parent = ScrollView.transform;
                    t.localPosition = new Vector3(0, -55 * i, 0);
                    t.localScale = Values.vector3One_;
                    var item = t.GetComponent<uItem>();
                    item.Set((eTAB)_Slot, i);
                    list.Add(item);
                }
            }
            else
            {
                count = GameManager.Instance.UserData.WaitInvateFriendList.Count;

                SearchReady.SetActive(false);
                SearchBar.SetActive(false);
                AllAcceptBtn.SetActive(true);
                SetFacebookBtn(false);

                // Unlike the other tabs, this header shows the number of pending invites.
                TotalCount.text = string.Format(Constants.STR.Friends_TotalAcceptRequest, count.ToString("0"), Constants.Total_Friends_Count.ToString());

                for (int i = 0; i < count; ++i)
                {
                    if (i < list.Count)
                    {
                        list[i].Set((eTAB)_Slot, i);
                        continue;
                    }

                    Transform t = Instantiate(list[0]).transform;
                    t.parent = ScrollView.transform;
                    t.localPosition = new Vector3(0, -55 * i, 0);
                    t.localScale = Values.vector3One_;
                    var item = t.GetComponent<uItem>();
                    item.Set((eTAB)_Slot, i);
                    list.Add(item);
                }
            }

            // Pooled rows beyond this tab's count stay in the list, hidden, for later reuse.
            for (int i = count; i < list.Count; ++i)
            {
                list[i].Hide();
            }

            // 리스트가 5개 미만인 경우 스크롤 off
            if (count < 5)
            {
                ScrollView.verticalScrollBar.value = 0;

                ScrollView.enabled = false;
            }
            else
            {
                ScrollView.enabled = true;
                // The scroll position is reset only on a tab change; a redraw of the same tab
                // keeps the user's place and just clamps it to the new content.
                if (nowSelect != _Slot)
                {
                    ScrollView.ResetPosition();
                    ScrollView.UpdatePosition();
                    ScrollView.RestrictWithinBounds(true);
                }
                else
                {
                    ScrollView.RestrictWithinBounds(true);
                }
            }

            // Updated last so every check above compares against the previously shown tab.
            nowSelect = _Slot;
        }

        public void OnClick_SearchReadyFacebook()
        {
            SearchBar.SetActive(true);
            SearchReady.SetActive(false);

            type = SearchType.facebook;
        }

        public void OnClick_SearchReadyDorsaren()
        {
            SearchBar.SetActive(true);
            SearchReady.SetActive(false);

            type = SearchType.dorsaren;
        }

        /// <summary>
        /// An empty query clears the cached results and redraws tab 1 before the throttle is
        /// checked. Otherwise a query inside the half-second window is dropped, and any other query
        /// starts the overlay and the timer.
        /// </summary>
        public void OnClick_SearchFriend()
        {
            string str = NewSearchFirend.value;
            if (str.Length <= 0)
            {
                GameManager.Instance.UserData.SearchFriendList.Clear();
                // 검색어 비었다면, 서치리스트 초기화
                SelectTab(1);
                return;
            }
            else if (clickTime > 0 && clickTime > Time.realtimeSinceStartup)
            {
                return;
            }

            
            GameManager.Instance.ShowLoading(true);
            clickTime = Time.realtimeSinceStartup + 0.5f;

            // The search kind goes out as the enum name, "facebook" or "dorsaren".
            NetworkManager.Instance.SendFriendSearch2(type.ToString(), str, Callback_FriendSearch);
        }

        public void OnClick_SearchRefresh()
        {
            SearchBar.SetActive(false);
            SearchReady.SetActive(true);
        }

        /// <summary>
        /// Ignored inside the half-second window and when nothing is pending, so no request is sent
        /// for an empty list.
        /// </summary>
        public void OnClick_AllAcceptFriend()
        {
            if (clickTime > 0 && clickTime > Time.realtimeSinceStartup)
            {
                return;
            }

            if (GameManager.Instance.UserData.WaitInvateFriendList.Count < 1)
            {
                return;
            }


            GameManager.Instance.ShowLoading(true);
            clickTime = Time.realtimeSinceStartup + 0.5f;

            NetworkManager.Instance.SendFriendInviteConfirm("", true, Callback_AllAcceptFriend);
        }

        /// <summary>
        /// On success, copies each pending invite into FriendList unless a friend with the same id
        /// is already there, then empties the pending list. Repeated ids therefore add one friend,
        /// not several. The redraw and error timing follow the same clickTime rule as the other
        /// callbacks.
        /// </summary>
        private void Callback_AllAcceptFriend(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
        {
            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                for (int i = 0; i < GameManager.Instance.UserData.WaitInvateFriendList.Count; ++i)
                {
                    bool check = true;
                    for (int f = 0; f < GameManager.Instance.UserData.FriendList.Count; ++f)
                    {
                        if (GameManager.Instance.UserData.WaitInvateFriendList[i].id == GameManager.Instance.UserData.FriendList[f].id)
                        {
                            check = false;
                            break;
                        }
                    }

                    if (check)
                    {
                        GameManager.Instance.UserData.FriendList.Add(GameManager.Instance.UserData.WaitInvateFriendList[i]);
                    }
                }
                GameManager.Instance.UserData.WaitInvateFriendList.Clear();

                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                Invoke("Invoke_SetFriendList", time);
            }
            else
            {
                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                FriendSearch_Err = _err;
                Invoke("Invoke_OpenErrorPopup", time);
            }
        }

        /// <summary>
        /// Stores the search results on success; the delayed redraw uses whatever tab is current
        /// when it fires.
        /// </summary>
        private void Callback_FriendSearch(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
        {
            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                GameManager.Instance.UserData.FromJsonObjectFriendSearch(_json);

                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                Invoke("Invoke_SetFriendList", time);
            }
            else
            {
                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                FriendSearch_Err = _err;
                Invoke("Invoke_OpenErrorPopup", time);
            }
        }

        /// <summary>
        /// Target of the delayed Invoke calls by name; redraws the current tab and only then hides
        /// the loading overlay.
        /// </summary>
        void Invoke_SetFriendList()
        {
            Set(nowSelect);
             GameManager.Instance.ShowLoading(false);
        }

        /// <summary>
        /// Hides the overlay and shows the error popup for the code saved in FriendSearch_Err.
        /// </summary>
        void Invoke_OpenErrorPopup()
        {
            GameManager.Instance.ShowLoading(false);
            UIManager.OpenErrorPopup(FriendSearch_Err);
        }

        /// <summary>
        /// Success schedules a redraw by the clickTime rule. Failure hides the overlay at once and
        /// shows the given message text, or the generic popup for the code when the message is
        /// empty.
        /// </summary>
        private void Callback_FBFriendList(Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                var time = clickTime - Time.realtimeSinceStartup;
                if (time < 0.1f)
                {
                    time = 0.1f;
                }

                Invoke("Invoke_SetFriendList", time);
            }
            else
            {
                GameManager.Instance.ShowLoading(false);
                if (_ErrorMsg.Length > 0)
                {
                    UIManager.OpenPopup(Constants.STR.Error, _ErrorMsg);
                }
                else
                {
                    UIManager.OpenErrorPopup(_err);
                }
            }
        }

        /// <summary>
        /// Near the bottom of the scroll (bar value above 0.9) on the friends tab, asks FaceBookMgr
        /// for its friend list at most once per half-second window. The overlay and timer start
        /// only when GetFriendList returns true, and the result comes back through
        /// Callback_FBFriendList.
        /// </summary>
        public void ChangeScroll()
        {
            if (ScrollView.verticalScrollBar.value > 0.9f)
            {
                if (nowSelect == 0)
                {// 친구목록
                    if (clickTime > 0 && clickTime > Time.realtimeSinceStartup)
                    {
                        return;
                    }

                    if (FaceBookMgr.Ins != null)
                    {
                        if (FaceBookMgr.Ins.GetFriendList(Callback_FBFriendList))
                        {
                            GameManager.Instance.ShowLoading(true);
                            clickTime = Time.realtimeSinceStartup + 0.5f;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Shows the overlay before calling SendInviteFriendList. If that call returns false, the
		/// overlay is hidden and the invite popup opens directly; otherwise
		/// Callback_InviteFBFriendList opens it. Nothing happens when FaceBookMgr.Ins is null.
		/// </summary>
		public void OnClick_InviteFaceBookList()
        {
            if (FaceBookMgr.Ins != null)
            {
                GameManager.Instance.ShowLoading(true);
                if (FaceBookMgr.Ins.SendInviteFriendList(Callback_InviteFBFriendList) == false)
                {
                    GameManager.Instance.ShowLoading(false);
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVITE_FB_FRIEND);
                }
            }            
        }

        /// <summary>
        /// Hides the overlay in every case, then opens the invite popup on success or an error
        /// popup with the same message-or-code choice as Callback_FBFriendList.
        /// </summary>
        private void Callback_InviteFBFriendList(Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            GameManager.Instance.ShowLoading(false);

            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVITE_FB_FRIEND);
            }
            else
            {
                if (_ErrorMsg.Length > 0)
                {
                    UIManager.OpenPopup(Constants.STR.Error, _ErrorMsg);
                }
                else
                {
                    UIManager.OpenErrorPopup(_err);
                }
            }
        }
    }
}
