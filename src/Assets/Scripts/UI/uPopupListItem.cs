/*
 * Acts as a single row of a uPopupList, keeping its index and label text and forwarding NGUI hover
 * and click events to the owner's callbacks with that index.
 */
using UnityEngine;

namespace UISystem
{
	public class uPopupListItem : MonoBehaviour
	{
		[SerializeField]
		UIEventListener eventListener_;

		[SerializeField]
		UILabel labTitle_;

		[SerializeField]
		GameObject objSelect_;

		public int index_;

		DelegateInt onClick_;
		DelegateInt onHover_;

		public string data_
		{
			get
			{
				return labTitle_.text;
			}
		}

		public void Set(int _index, string _title, DelegateInt _onClick, DelegateInt _onHover)
		{
			index_ = _index;
			labTitle_.text = _title;
			onClick_ = _onClick;
			onHover_ = _onHover;

			// Each Set call rebinds the listener, replacing earlier handlers.
			eventListener_.onHover = OnItemHover;
			eventListener_.onClick = OnItemClick;
		}

		public void Select(bool _select)
		{
			objSelect_.SetActive(_select);
		}



		void OnItemHover(GameObject go, bool isOver)
		{
			// Only hover-enter is forwarded; leaving a row does nothing.
			if (isOver)
				onHover_(index_);
		}

		void OnItemClick(GameObject go)
		{
			onClick_(index_);
		}

	}
}
