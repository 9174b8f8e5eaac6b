/*
 * Base for a top menu tab: Set stores its index and click callback, and SetActive colors the
 * button background on or off. Subclasses extend SetActive to recolor their contents.
 */
using UnityEngine;

namespace UISystem
{
	public class uTopMenuBase : MonoBehaviour {

		[SerializeField]
		protected	UISprite	btn_;
	

		DelegateCallback<int>		onClick_;
		int index_;

		public void Set(int _index, DelegateCallback<int> _onClick)
		{
			index_			= _index;
			onClick_		= _onClick;
		}

		public virtual void SetActive(bool _active)
		{
			if (_active)
			{
				btn_.color		= Values.menuBgOnColor_;
			}
			else
			{
				btn_.color		= Values.menuBgOffColor_;
			}
		}

		public void OnClick_Menu()
		{
			onClick_(index_);
		}
	}
}
