/*
 * Drop-down list: a label shows the chosen entry, and a scroll list of uPopupListItem rows opens
 * beneath it. A hover marker tweens to the hovered row. Add builds or reuses rows, Set picks the
 * starting entry and callback, and OnClick records the choice, closes the list and calls the
 * callback. A static registry of live instances lets opening one list close others in the same
 * toggle group.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UISystem
{
	public class uPopupList : MonoBehaviour
	{
		[SerializeField]
		UILabel labSelect_;

		[SerializeField]
		GameObject objPrefab_;

		[SerializeField]
		UIPanel panelScroll_;

		[SerializeField]
		UIScrollView scrollView_;

		[SerializeField]
		TweenPosition hover_;

		[SerializeField]
		GameObject objList_;

		[SerializeField]
		int itemHeight_;
		public bool toggle_;
		public int toggleGroup_;
		private DelegateInt onSelect_;

		private int selectIndex_;

		[SerializeField]
		List<uPopupListItem> item_ = new List<uPopupListItem>();

		public string data_
		{
			get
			{
				return labSelect_.text;
			}
		}


		/// <summary>
		/// Instances add themselves in Start and remove themselves in OnDestroy.
		/// </summary>
		public static List<uPopupList> popupList_ = new List<uPopupList>();

		void Start()
		{
			popupList_.Add(this);

			// 자식으로 두고 3으로 바껴서 아予 안보이는 리스트들을 대비하여 1레이어 더 올린다.
			panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;
		}

		void OnDestroy()
		{
			popupList_.Remove(this);
		}


		public void Set(int _selectIndex, DelegateInt _onSelect)
		{
			// An index past the end falls back to the first entry; rows must already be added,
			// because item_[selectIndex_] is read right after.
			if (_selectIndex >= item_.Count)
			{
				_selectIndex = 0;
			}

			selectIndex_ = _selectIndex;
			onSelect_ = _onSelect;

			labSelect_.text = item_[selectIndex_].data_;
			objList_.SetActive(false);
		}

		public void Open()
		{
			SetActive(!objList_.activeSelf);
		}


		public void SetActive(bool _active)
		{
			if (_active)
			{
				// Opening centres the scroll on the selected row and moves the hover marker there
				// before closing other lists.
				objList_.SetActive(true);
				CenterOn(item_[selectIndex_].transform);
				OnHover(selectIndex_);
				SetToggle();
			}
			else
			{
				objList_.SetActive(false);
			}
		}

		/// <summary>
		/// Closes every other registered list that has toggle_ set and the same toggleGroup_,
		/// whatever this list's own toggle_ is.
		/// </summary>
		void SetToggle()
		{
			for (int i = 0; i < popupList_.Count; i++)
			{
				if (popupList_[i].toggle_ == false)
					continue;

				if (popupList_[i] != this && popupList_[i].toggleGroup_ == this.toggleGroup_)
					popupList_[i].SetActive(false);

			}
		}


		public void Add(int _index, string _data)
		{
			// An existing index relabels that row in place. Otherwise a new row is cloned under
			// the scroll panel at y = -itemHeight_ * _index, for example y -120 for index 3 with
			// height 40. The new row is appended whatever _index is, so indices must be added in
			// order.
			if (_index < item_.Count)
			{
				item_[_index].Set(_index, _data, OnClick, OnHover);
			}
			else
			{
				Transform newObj = GameObject.Instantiate(objPrefab_).transform;


				newObj.parent = panelScroll_.cachedTransform;
				newObj.name = "ListItem " + _index;
				newObj.localScale = Values.vector3One_;
				newObj.localPosition = new Vector3(0, (itemHeight_ * _index) * -1, 0);
				newObj.gameObject.SetActive(true);

				uPopupListItem item = newObj.GetComponent<uPopupListItem>();
				item.Set(_index, _data, OnClick, OnHover);
				item_.Add(item);
			}
		}


		void OnClick(int _index)
		{
			objList_.SetActive(false);

			selectIndex_ = _index;
			labSelect_.text = item_[selectIndex_].data_;

			onSelect_(_index);
		}


		void OnHover(int _index)
		{
			// The marker tweens from its current spot to the hovered row.
			hover_.from = hover_.transform.localPosition;

			hover_.to = item_[_index].transform.localPosition;

			hover_.PlayForward();

		}


		/// <summary>
		/// Moves the panel so the target sits at its centre. The panel-space offset on the movable
		/// axes is taken off the panel position and added to clipOffset, so the view scrolls while
		/// the content stays put.
		/// </summary>
		void CenterOn(Transform target)
		{
			Vector3[] corners = scrollView_.panel.worldCorners;
			Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
			Transform panelTrans = scrollView_.panel.cachedTransform;



			Vector3 pickingPoint = panelTrans.InverseTransformPoint(target.position);
			Vector3 localPanelCenter = panelTrans.InverseTransformPoint(panelCenter);
			Vector3 offset = pickingPoint - localPanelCenter;

			if (!scrollView_.canMoveHorizontally) offset.x = 0f;

			if (!scrollView_.canMoveVertically) offset.y = 0f;


			offset.z = 0f;

			Vector3 resultOffset = panelTrans.localPosition - offset;
			panelTrans.localPosition = resultOffset;

			scrollView_.panel.clipOffset = (Vector2)(resultOffset * -1);
			scrollView_.UpdateScrollbars();
			scrollView_.Press(false);
		}
	}
}
