/*
 * Shows a checklist of Facebook friends to invite, optionally filtered by nickname, and limits the
 * selection to MaxCount. SetList maps InviteFBFriendList entries onto reused or cloned uInviteItem
 * rows laid out in two columns. CurCount tracks how many are selected; OnClick_AllCheck sets it,
 * and other callers use CheckCount and SetAddCount. Scrolling near the end asks FaceBookMgr for
 * more friends under a half-second click lock, and a successful reply rebuilds the list without a
 * filter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Revolt3;
using Revolt3.UI.Card;

namespace UISystem.Friend
{
    public class uPopupInviteFBFriend : SubUIBase
    {
        [SerializeField]
        private GameObject goAllCheck;
        [SerializeField]
        private UIInput SearchFriend;

        [SerializeField]
        private UIScrollView ScrollView;

        [SerializeField]
        private Transform Trans_Parent;

        [SerializeField]
        private UIPanel Panel_ScrollView;

        [SerializeField]
        private UIPanel Panel_ArrowBar;

        [SerializeField]
        private UILabel Label_Count;

        public static uPopupInviteFBFriend Ins = null;

        /// <summary>
        /// Row items; list[0] is the template cloned for extra rows, so the list must hold at least
        /// one item.
        /// </summary>
        [SerializeField]
        private List<uInviteItem> list = new List<uInviteItem>();

        /// <summary>
        /// Selection cap, used both by the all-check loop and by CheckCount.
        /// </summary>
        private int MaxCount = 50;
        private int CurCount = 0;

        private float clickTime = 0;

        /// <summary>
        /// Row count from the previous SetList, used to detect a list that has shrunk.
        /// </summary>
        private int OldScrollMaxCount = 0;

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
            return eSubUI.SU_POPUP_INVITE_FB_FRIEND;
        }
        
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            var depth = this.GetComponentInParent<UIPanel>().depth;
            Panel_ScrollView.depth = depth + 1;
            Panel_ArrowBar.depth = depth + 2;

            goAllCheck.SetActive(false);
            // The list is rebuilt first, then the count is reset so the label opens at 0 of
            // MaxCount.
            SetList();
            CurCount = 0;

            Label_Count.text = Constants.STR.Select_All + string.Format(Constants.STR.FormatCount, CurCount, MaxCount);
            return base.OnOpen(_value);
        }

        /// <summary>
        /// If all-check is on, it is turned off, every row is unchecked and the count is reset.
        /// Otherwise the first MaxCount rows are checked and the rest unchecked. Example: 70 rows
        /// checks rows 0–49, unchecks 50–69 and gives CurCount 50; 30 rows checks all of them and
        /// gives CurCount 30.
        /// </summary>
        public void OnClick_AllCheck()
        {
            if (goAllCheck.activeInHierarchy == true)
            {
                goAllCheck.SetActive(false);

                for (int i = 0, count = list.Count; i < count; ++i)
                {
                    list[i].AllCheck(false);
                }

                CurCount = 0;
                Label_Count.text = Constants.STR.Select_All + string.Format(Constants.STR.FormatCount, CurCount, MaxCount);
            }
            else
            {
                goAllCheck.SetActive(true);
                var count = list.Count;

                CurCount = 0;
                for (int i = 0; i < MaxCount; ++i)
                {
                    if (i < count)
                    {
                        list[i].AllCheck(true);

                        ++CurCount;
                    }
                }

                for (int i = CurCount; i < count; ++i)
                {
                    list[i].AllCheck(false);
                }

                Label_Count.text = Constants.STR.Select_All + string.Format(Constants.STR.FormatCount, CurCount, MaxCount);
            }
        }

        public void NoneAllCheck()
        {
            goAllCheck.SetActive(false);
        }

        public void OnClick_Search()
        {
            SetList(SearchFriend.value);
        }

        /// <summary>
        /// Returns true while the selection is below MaxCount, false at or above it.
        /// </summary>
        public bool CheckCount()
        {
            if (CurCount >= MaxCount)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds _count to the selection count and refreshes the label with the new total.
        /// </summary>
        public void SetAddCount( int _count )
        {
            CurCount += _count;
            Label_Count.text = Constants.STR.Select_All + string.Format(Constants.STR.FormatCount, CurCount, MaxCount);
        }

        public void OnClick_Invite()
        {
            // Passes whether all-check is on, and reuses this popup's callback to rebuild the list
            // on success.
            FaceBookMgr.Ins.SendInvitingFriends(goAllCheck.activeInHierarchy, Callback_InviteFBFriendList);
        }

        /// <summary>
        /// index counts the matching rows and picks the row to fill, while i is the position in
        /// InviteFBFriendList given to each row's Set. Unmatched entries are skipped, and the rows
        /// after the last match are hidden.
        /// </summary>
        private void SetList( string _Contains = "" )
        {
            int count = 0;
            count = GameManager.Instance.UserData.InviteFBFriendList.Count;

            int index = 0;
            for (int i = 0; i < count; ++i)
            {
                // An empty filter matches every entry.
                if (_Contains.Length > 0)
                {
                    if (false == GameManager.Instance.UserData.InviteFBFriendList[i].ContainsNickname(_Contains))
                    {
                        continue;
                    }  
                }

                if (index < list.Count)
                {
                    list[index].Set(i);
                }
                else
                {
                    Transform t = Instantiate(list[0]).transform;
                    t.parent = Trans_Parent;
                    // A clone is placed from the source index i: even i goes in the left column at
                    // x = -146, odd i in the right at x = 134, on row y = -60 * (i / 2). Example:
                    // i = 5 gives (134, -120).
                    if (i % 2 == 0)
                    {
                        t.localPosition = new Vector3(-146, -60 * (i / 2), 0);
                    }
                    else
                    {
                        t.localPosition = new Vector3(134, -60 * (i / 2), 0);
                    }
                    t.localScale = Values.vector3One_;
                    var item = t.GetComponent<uInviteItem>();
                    item.Set(i);
                    list.Add(item);
                }
                ++index;
            }

            for (int i = index; i < list.Count; ++i)
            {
                list[i].Hide();
            }


            // 리스트가 10개 미만인 경우 스크롤 off
            if (index < 10)
            {
                ScrollView.verticalScrollBar.value = 0;

                ScrollView.enabled = false;
            }
            else
            {
                ScrollView.enabled = true;
                // The scroll position is reset only when the list shrank. A list that grew, as
                // after loading more friends, keeps the user's position.
                if (OldScrollMaxCount > index)
                {
                    ScrollView.ResetPosition();
                    ScrollView.UpdatePosition();
                    ScrollView.RestrictWithinBounds(true);
                }
            }
        
            OldScrollMaxCount = index;
        }

        public void ChangeScroll()
        {
            // Past 0.9 on the scrollbar, and outside the click lock, the next friends are
            // requested. Loading is shown and the lock is set only if FaceBookMgr accepts the
            // request.
            if (ScrollView.verticalScrollBar.value > 0.9f)
            {
                if (clickTime > 0 && clickTime > Time.realtimeSinceStartup)
                {
                    return;
                }

                if (FaceBookMgr.Ins.SendInviteFriendList(Callback_InviteFBFriendList))
                {
                    GameManager.Instance.ShowLoading(true);
                    clickTime = Time.realtimeSinceStartup + 0.5f;
                }
            }
        }

        /// <summary>
        /// Loading is hidden first either way. Success rebuilds the list without a filter, and
        /// failure shows the text message if there is one, otherwise the popup for the code.
        /// </summary>
        private void Callback_InviteFBFriendList(Revolt3.NetworkManager.HttpResult _err, string _ErrorMsg = "")
        {
            GameManager.Instance.ShowLoading(false);

            if (_err == Revolt3.NetworkManager.HttpResult.OK)
            {
                SetList();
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
