/*
 * A connection-error message box that adds nothing to the base open and closes the current sub UI
 * through the UI manager when OK is pressed.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uMsgBox_ConnectionError : SubUIBase
    {
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_CONNECTION_ERROR;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            return base.OnOpen(_value);
        }

		public void OnClick_Ok()
		{
            UIManager.Instance.CloseSubUI();
		}
    }
}
