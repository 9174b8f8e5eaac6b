/*
 * Opens the agreement popup and passes the view-mode flag from its Value to the embedded agreement
 * widget before the base open runs. The Escape key goes to the widget's cancel handler. The parent
 * UI is hidden while this popup is up.
 */
using UnityEngine;
using System.Collections;

namespace UISystem.Login
{
    public class uPopupAgreement : SubUIBase
    {
        [SerializeField]
        private uAgreement agreement_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_AGREEMENT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            var value = (Value)_value;

            agreement_.SetViewMode(value.viewMode_);

            return base.OnOpen(_value);
        }

        public override void OnKeyEscape()
        {
            agreement_.OnClick_Cancel();
        }

        public override bool IsHideParentUI()
        {
            return true;
        }


        public class Value : UIValueBase
        {
            public bool viewMode_;

            public Value(bool _viewMode)
            {
                viewMode_ = _viewMode;
            }
        }
    }
}
