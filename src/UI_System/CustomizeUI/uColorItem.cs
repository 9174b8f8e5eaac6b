/*
 * One swatch in the color list: Set stores its index and callback and tints the background, and a
 * click reports that index back through the callback.
 */
using UnityEngine;

namespace UISystem.Customize
{
	public class uColorItem : MonoBehaviour {

		[SerializeField]
		UISprite		bgColor_;

		[SerializeField]
		GameObject		objSelect_;

		DelegateInt		selectCallback_;

		public int index_;

		public void Set(int _index, Color _color, DelegateInt _selectCallback)
		{
			index_			= _index;
			selectCallback_	= _selectCallback;
			
			bgColor_.color	= _color;
		}

		public void SetSelect(bool _select)
		{
			objSelect_.SetActive(_select);
		}

		public void OnClick_Item()
		{
			selectCallback_(index_);
		}
	}
}
