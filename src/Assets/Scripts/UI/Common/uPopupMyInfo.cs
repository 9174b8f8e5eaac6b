/*
 * Opens the player info popup and sets the scroll panel and arrow bar depths one and two above the
 * nearest UIPanel on this object or its parents, so both draw over the popup.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using Boomlagoon.JSON;
using MyData.Data;
using Revolt3.UI;

namespace UISystem
{
    public class uPopupMyInfo : SubUIBase
    {
        [SerializeField] UIPanel PopupScroll;
        [SerializeField] UIPanel PopupScrollArrowBar;
        
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_MYINFO; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            UIPanel popup = GetComponentInParent<UIPanel>();
            int iFirst = popup.depth;
            PopupScroll.depth = iFirst + 1;
            PopupScrollArrowBar.depth = iFirst + 2;

            return base.OnOpen(_value);
        }
    }
}
