/*
 * Top menu tab that colors one inner widget on or off after the base background.
 */
using UnityEngine;

namespace UISystem
{
	public class uTopMenuWidget : uTopMenuBase {

		[SerializeField]
		protected UIWidget widget_;

		public override void SetActive(bool _active)
		{
			base.SetActive(_active);

			if (_active)
			{
				widget_.color		= Values.menuInOnColor_;
			}
			else
			{
				widget_.color		= Values.menuInOffColor_;
			}
		}
	}
}
