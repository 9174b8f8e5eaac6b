/*
 * New-car effect sub UI that closes itself 2.5 seconds after opening. Without a value it clears
 * IsAutoNewCarOff and closes normally; with a value it closes through the UI manager with the
 * value's callback.
 */
using UnityEngine;
using System.Collections;
using MyData;

namespace UISystem
{
	public class uEffectNewCar : SubUIBase {

		NewCarValue myValue_;

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_EFFECT_NEWCAR;
		}

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			if (_value != null)
			{
				myValue_	= (NewCarValue)(_value);
			}

			Invoke("OnBtnClose", 2.5f);
			return base.OnOpen(_value);
		}

		public override void OnBtnClose()
		{
			if (myValue_ == null)
			{
				Revolt3.GameManager.Instance.IsAutoNewCarOff	= false;
				base.OnBtnClose();
			}
			else
			{
				UIManager.Instance.CloseSubUI(myValue_.callback_);
			}
		}
	}
}
