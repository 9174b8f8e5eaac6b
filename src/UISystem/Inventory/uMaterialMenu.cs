/*
 * Fills the material submenu with one inventory slot per table entry, in list order. Scrolling,
 * the arrow bar and the scroll bar are turned on only when there are more than five entries, so a
 * list of five or fewer is shown without scrolling. The scroll panel is set one depth above the
 * enclosing panel. The slot array needs at least as many slots as the list has entries, and slots
 * beyond the list are not touched.
 */
using UnityEngine;
using MyData.Data;
using System.Collections.Generic;

namespace UISystem.Inventory
{
	/// <summary>
	/// sub material menu
	/// </summary>
	public class uMaterialMenu : MonoBehaviour
	{
		//****************************************************
		//field
		[SerializeField] private UIScrollView scrollView_;
		[SerializeField] private UIPanel panelScroll_;

		[SerializeField] private UIGrid grid_;

		[SerializeField] private GameObject objArrowBar_;
		[SerializeField] private GameObject objScrollBar_;
		[SerializeField] uInventoryItem[] items_;
		//field
		//****************************************************

		//****************************************************
		//function
		public void Set( eMaterialType _type, List<RV3_ItemTable> _tables )
		{
			panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;

			if( _tables.Count > 5 )
			{
				scrollView_.enabled = true;
				objArrowBar_.SetActive(true);
				objScrollBar_.SetActive(true);
			}
			else
			{
				scrollView_.enabled = false;
				objArrowBar_.SetActive(false);
				objScrollBar_.SetActive(false);
			}

			int count = 0;
			for( int i=0; i<_tables.Count; ++i )
			{
				count += Revolt3.GameManager.Instance.UserData.GetInvenCount( _tables[i].ID );
				items_[i].Set( _tables[i] );
			}
		}

		public void SetActive( bool _active )
		{
			gameObject.SetActive(_active);
		}
		//function
		//****************************************************
	}
}
