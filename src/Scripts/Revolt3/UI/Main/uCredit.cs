/*
 * Credit screen in the main UI. The close button, the escape key and OnBtnClose all return to the
 * lobby main UI, and opening adds nothing to the base behavior.
 */
namespace UISystem
{
    using System.Collections;

    using Revolt3;

    public class uCredit : MainUIBase
    {

        public override eMainUI GetUIType()
        {
            return eMainUI.MU_CREDIT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            return base.OnOpen(_value);
        }

        public void OnClick_Close()
        {
            OnBtnClose();
        }

		public override void OnKeyEscape()
		{
			OnBtnClose();
		}

		public override void OnBtnClose()
		{
			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY, null, true);
		}

	}
}
