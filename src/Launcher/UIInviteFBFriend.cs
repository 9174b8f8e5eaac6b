/*
 * One row in the Facebook invite list, bound to one slot of the user's InviteFBFriendList. It
 * shows the friend's nickname and picture, and its check mark mirrors IsSelected on the shared
 * friend record, so a selection survives when rows are reused. Selecting asks the invite popup
 * whether the limit allows it and updates the popup's count.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Friend
{
    public class uInviteItem : MonoBehaviour
    {
        [SerializeField]
        private UILabel Label_Name;
        [SerializeField]
        private UISystem.UserInfo.uUserPhoto Photo;
        [SerializeField]
        private GameObject goCheck;

        public int Slot;
        private Revolt3.User.Data.FBFriend data = null;
        [SerializeField]
        private GameObject[] goBG = new GameObject[2];

        public void Set(int _Slot)
        {
            gameObject.SetActive(true);
            Slot = _Slot;

            // Slot must be a valid index into InviteFBFriendList.
            data = GameManager.Instance.UserData.InviteFBFriendList[Slot];
            Label_Name.text = data.nickname;
            CoroutineMgr.StartCoroutine(data.ResetPicture(CallBackLoadPicture));

            goCheck.SetActive(data.IsSelected);
        }

        void CallBackLoadPicture()
        {
            // If the row was hidden before the picture finished loading, data is null and the late
            // callback does nothing.
            if (data == null)
                return;
            Photo.Set(data.tex_pic);
        }

        public void Hide()
        {
            if (data != null)
            {
                data = null;
            }

            gameObject.SetActive(false);
        }

        public void OnClick_Select()
        {
            // A new selection happens only when the popup's CheckCount allows it; otherwise the
            // max-count popup opens.
            if (!data.IsSelected)
            {
                if(uPopupInviteFBFriend.Ins.CheckCount())
                {
                    data.IsSelected = true;
                    goCheck.SetActive(true);
                    uPopupInviteFBFriend.Ins.SetAddCount(1);
                }
                else
                {
                    UIManager.OpenPopup(Constants.STR.MaxCount_InviteFBFriend_Title, Constants.STR.MaxCount_InviteFBFriend_Desc, null);
                }
            }
            else
            {
                // Deselecting is always allowed. It clears the popup's all-selected state and
                // lowers its count by one.
                data.IsSelected = false;
                goCheck.SetActive(false);
                uPopupInviteFBFriend.Ins.NoneAllCheck();
                uPopupInviteFBFriend.Ins.SetAddCount(-1);
            }
        }

        /// <summary>
        /// Sets the flag and the check mark only; the popup's count is left unchanged.
        /// </summary>
        public void AllCheck(bool _IsCheck)
        {
            data.IsSelected = _IsCheck;
            goCheck.SetActive(data.IsSelected);
        }

        public void OnHoverOverEvent()
        {
            // goBG[0] is the normal background and goBG[1] the hover background.
            goBG[0].SetActive(false);
            goBG[1].SetActive(true);
        }

        public void OnHoverOutEvent()
        {
            goBG[0].SetActive(true);
            goBG[1].SetActive(false);
        }
        
    }
}
