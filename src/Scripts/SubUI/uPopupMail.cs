/*
 * Runs the mail popup, which refreshes its stash menu with Set() each time it opens, before the
 * base open logic runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem.Mail;

namespace UISystem
{
    public class uPopupMail : SubUIBase
    {

        [SerializeField]
        uStashMenu stashMenu_;

        #region OVERRIDE

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MAIL;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            stashMenu_.Set();
            return base.OnOpen(_value);
        }
        #endregion
    }
}
