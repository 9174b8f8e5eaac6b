/*
 * Sub UI for the class-up effect: OnOpen keeps the joint ID from its value and schedules the
 * showroom to open with that ID after 2.5 seconds, and the escape key opens it at once.
 */
using UnityEngine;
using System.Collections;
using MyData;

namespace UISystem
{
	public class uEffectClassUp : SubUIBase {

		public class Value : UIValueBase
		{
			public int jointID_;

			public Value(int _jointID)
			{
				jointID_	= _jointID;
			}
		}

		Value myValue_;

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_EFFECT_CLASSUP;
		}

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			myValue_	= (Value)_value;

			Invoke("SetEffect", 2.5f);
			return base.OnOpen(_value);
		}

		public override void OnKeyEscape ()
		{
			SetEffect();
		}

		void SetEffect()
		{
			NewCarValue value	= new NewCarValue(false, myValue_.jointID_);
			UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM, value);
		}
	}
}
