/*
 * One entry in a list of part slots. Set stores the index and callback and writes a 1-based,
 * two-digit title. SetSelect shows the selection box and tints the frame cyan, or hides the box
 * and tints the frame white, and a click passes the index back through the callback.
 */
using UnityEngine;

namespace UISystem.Customize
{
	public class uSelectPart : MonoBehaviour {

		[SerializeField]
		UISprite			box_;

		[SerializeField]
		UILabel				labTitle_;

		[SerializeField]
		GameObject			objSelectBox_;

		DelegateInt			selectCallback_;



		public int selectIndex_ { get; private set; }

		Color32 selectColor_		= new Color32(9, 229, 255, 255);

		public void Set(int _index, DelegateInt _selectCallback)
		{
			selectIndex_					= _index;
			selectCallback_					= _selectCallback;
			
			labTitle_.text					= string.Format(Revolt3.Constants.STR.Customize_PartsType, (selectIndex_ + 1).ToString("00"));
		}

		public void SetSelect(bool _select)
		{
			if (_select)
			{
				objSelectBox_.SetActive(true);
				box_.color	= selectColor_;
			}
			else
			{
				objSelectBox_.SetActive(false);
				box_.color	= Values.white_;
			}
		}

		public void SetActive(bool _active)
		{
			gameObject.SetActive(_active);
		}
		public void OnClick_Item()
		{
			selectCallback_(selectIndex_);
		}

	}
}
