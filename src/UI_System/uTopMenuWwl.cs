/*
 * Top menu tab whose title is a widget-with-label: the title is laid out on Start, and SetActive
 * colors both its label and its widget on or off after the base background.
 */
using UnityEngine;

namespace UISystem
{
	public class uTopMenuWwl : uTopMenuBase {

		[SerializeField]
		protected uWidgetWithLabel wwlTitle_;

		void Start()
		{
			wwlTitle_.Set();
		}

		public override void SetActive(bool _active)
		{
			base.SetActive(_active);

			if (_active)
			{
				wwlTitle_.labLabel_.color		= Values.menuInOnColor_;
				wwlTitle_.widget_.color		= Values.menuInOnColor_;
			}
			else
			{
				wwlTitle_.labLabel_.color		= Values.menuInOffColor_;
				wwlTitle_.widget_.color		= Values.menuInOffColor_;
			}
		}
	}
}
