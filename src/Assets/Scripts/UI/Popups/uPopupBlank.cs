/*
 * An empty popup that only passes open and close through to the base class and reports that the
 * parent UI should stay visible.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace UISystem
{

    public class uPopupBlank : SubUIBase
    {
        #region SERIALIZE

        #endregion

        #region Public SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_BLANK;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            return base.OnOpen(_value);
        }

        public override bool IsHideParentUI()
        {
            return false;
        }

        public override IEnumerator OnClose()
        {
            return base.OnClose();
        }

        #endregion

        #region Public

        #endregion

        #region Private
        #endregion
    }
}
