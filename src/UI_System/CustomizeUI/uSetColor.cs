/*
 * Builds and drives the horizontal color picker. SetColorList loads the default paint table and
 * starts a coroutine that refreshes the swatches already listed and instantiates the rest from the
 * prefab, then repositions the grid. Set(partIndex) reads that part's chosen color from
 * uSetCustomize, highlights it and scrolls it to the panel center. A click on a swatch goes
 * through SelectColor, which highlights the swatch here and forwards its index to uSetCustomize.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Revolt3;
using Data = MyData.Data;

namespace UISystem.Customize
{
	public class uSetColor : MonoBehaviour {

		[SerializeField]
		UIPanel panelScroll_;

		[SerializeField]
		UIScrollView	scrollView_;

		[SerializeField]
		UIGrid			grid_;

		[SerializeField]
		GameObject		objColor_;

		[SerializeField]
		GameObject		objItemPrefab_;

		[SerializeField]
		List<uColorItem>	item_				= new List<uColorItem>();

		public Data.RV3_CarBodyDefaultPaintTable[] colorTable_;

		int selectedItem_;

		void Start()
		{
			// Places the scroll panel one depth above the enclosing panel so that it draws on top
			// of it.
			panelScroll_.depth	= GetComponentInParent<UIPanel>().depth + 1;
		}

		public void SetColorList()
		{
			colorTable_		= Data.DataManager.GetRV3_CarBodyDefaultPaintTables();

			StartCoroutine("CorMakeColor");
		}

		IEnumerator CorMakeColor()
		{
			for (int iLoop = 0 ; iLoop < colorTable_.Length ; iLoop++)
			{
				// Swatches already in the list are refreshed in place; only indices beyond the
				// list create new objects.
				if (iLoop < item_.Count)
				{
					item_[iLoop].Set(iLoop, Revolt3.Library.Convert.ToColorARGB(colorTable_[iLoop].DefalutBodyColor), SelectColor);
				}
				else
				{
					Transform objItem			= ((GameObject)Instantiate(objItemPrefab_)).transform;
					objItem.parent			= grid_.transform;
					objItem.localScale	= Values.vector3One_;
					// Each new swatch starts 120 units right of the previous one, e.g. index 3 at
					// x = 360, before Reposition lays out the grid.
					objItem.localPosition = new Vector3(iLoop * 120, 0);
					objItem.name				= ("Color (" + iLoop + ")");
					objItem.gameObject.SetActive(true);

					uColorItem colorItem	= objItem.GetComponent<uColorItem>();

					if (colorItem != null)
					{
						colorItem.Set(iLoop, Revolt3.Library.Convert.ToColorARGB(colorTable_[iLoop].DefalutBodyColor), SelectColor);
						item_.Add(colorItem);
					}
					// Only newly created swatches wait a frame, which spreads instantiation over
					// frames; refreshed swatches do not wait.
					yield return new WaitForEndOfFrame();
				}
			}

			grid_.Reposition();
		}

		public void Set(int _partIndex)
		{
			int selectColorIndex		= uSetCustomize.Instance.partsColor_[_partIndex];

			// A color index the list does not hold yet, e.g. while the coroutine is still creating
			// swatches, is ignored.
			if (selectColorIndex < item_.Count)
			{
				SetActiveItem(selectColorIndex);
				CenterOn(item_[selectColorIndex].transform);	
			}
		}

		public void SetActive(bool _active)
		{
			if (_active)
			{
				objColor_.transform.localScale	= Values.vector3One_;
			}
			else
			{
				objColor_.transform.localScale	= Values.vector3Zero_;
			}
		}

		public void SelectColor(int _index)
		{
			SetActiveItem(_index);
			uSetCustomize.Instance.SelectColor(_index);
		}

		public void SetActiveItem(int _index)
		{
			if (_index >= item_.Count){return;}
			
			item_[selectedItem_].SetSelect(false);
			item_[_index].SetSelect(true);

			selectedItem_					= _index;
		}

		void CenterOn(Transform target)
		{
			// Shifts the panel so the target sits at the panel's center, the midpoint of its
			// bottom-left and top-right world corners. Axes the scroll view cannot move along are
			// zeroed, and clipOffset moves by the opposite amount so the visible area follows.
			Vector3[] corners				= scrollView_.panel.worldCorners;
			Vector3 pivotWorldPos			= (corners[2] + corners[0]) * 0.5f;
			Transform panelTrans			= scrollView_.panel.cachedTransform;
			Vector3 localPos				= panelTrans.InverseTransformPoint(target.position);
			Vector3 offset					= localPos - panelTrans.InverseTransformPoint(pivotWorldPos);
			if (!scrollView_.canMoveHorizontally) offset.x = 0f;
			if (!scrollView_.canMoveVertically) offset.y = 0f;
			offset.z						= 0f;
			
			Vector3 worldPos = panelTrans.localPosition - offset;
			panelTrans.localPosition	= worldPos;
			scrollView_.panel.clipOffset	= worldPos * -1;
			grid_.ConstrainWithinPanel();
		}
	}
}
