/*
 * Builds a help screen where clicking a topic moves a selection bar onto it and shows its title
 * and lines in the shared value panel. Init gives each item its array position as index, plus the
 * menu's own click handler.
 */
using UnityEngine;

namespace UISystem.Option
{
	public class uHelpMenu : MonoBehaviour 
	{
		[SerializeField]
		UIPanel[] panelScroll_;
		[SerializeField]
		UIScrollBar scrollBar_;

		[SerializeField]
		UISprite traSelectBar_;

		[SerializeField]
		uHelpItem[] item_;

		[SerializeField]
		GameObject[] menu_;

		[SerializeField]
		uHelpValueItem helpValue_;

		int							selectNum_;
		Vector3						selectPos_ = new Vector3 ( ( 908.0f - 856.0f ), 1.0f, 0.0f );

		void OnEnable ()
		{
			OnClick_Item ( 0 );
			scrollBar_.value = 0.0f;
		}

		public void Init ()
		{
			int		depth = GetComponentInParent<UIPanel>().depth + 1;

			for ( int i = 0; i < panelScroll_.Length; ++i )
			{
				panelScroll_[i].depth = depth;
			}

			for ( int i = 0; i < item_.Length; ++i )
			{
				item_[i].Init ( i, OnClick_Item );
			}
		}

		void OnClick_Item ( int _index )
		{
			// Parents the bar to the chosen item at local (52, 1, 0) so it scrolls with that item.
			// This relies on Init having set each item's transform_.
			traSelectBar_.cachedTransform.parent = item_[_index].transform_;
			traSelectBar_.cachedTransform.localPosition = selectPos_;
			traSelectBar_.cachedTransform.localScale = Values.vector3One_;
			traSelectBar_.ParentHasChanged ();

			helpValue_.Set ( item_[_index].titleID_, item_[_index].valueIDs_ );

			selectNum_ = _index;
		}
	}
}
