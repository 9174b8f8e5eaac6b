/*
 * Announces a VIP level increase by formatting the old and new levels with the same level
 * template. Its button asks the UI manager to open the VIP popup.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uMsgBox_VipLevelUp : SubUIBase
    {
        [SerializeField]
        private UILabel labOldLv_;
        [SerializeField]
        private UILabel labNewLv_;


        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_VIP_LEVELUP;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            var value = (Value)_value;

            labOldLv_.text = string.Format(Revolt3.Constants.STR.VipLv, value.oldLv_);
            labNewLv_.text = string.Format(Revolt3.Constants.STR.VipLv, value.newLv_);

            return base.OnOpen(_value);
        }

        public void OnClick_OpenVip()
        {
            // This box is not closed here; the method only requests the VIP popup.
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_VIP);
        }


        public class Value : UIValueBase
        {
            public int oldLv_;
            public int newLv_;

            public Value(int _oldLv, int _newLv)
            {
                oldLv_ = _oldLv;
                newLv_ = _newLv;
            }
        }
    }
}
