/*
 * Holds one help topic's index and text IDs. When clicked, it reports its index through the
 * callback given in Init.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Option
{
	public class uHelpItem : MonoBehaviour 
	{
		public int						index_;
		public int						titleID_;
		public int[]					valueIDs_;
		public DelegateCallback<int>	onClick_;
		public Transform				transform_;

		public void Init ( int _index, DelegateCallback<int> _onClick )
		{
			index_ = _index;
			onClick_ = _onClick;
			transform_ = transform;
		}

		public void OnClick_Item ()
		{
			onClick_ ( index_ );
		}
	}
}
