/*
 * Fills four condition rows that show how an item can be obtained, taking them from the item
 * table's four condition and detail pairs. The scroll panel and the arrow panel are placed one and
 * two depths above the enclosing panel so they draw on top of it.
 */
using UnityEngine;
using MyData.Data;

using Constants = Revolt3.Constants;

namespace UISystem.Inventory
{
    public class uFindMaterialList : MonoBehaviour
    {
        [SerializeField] private UIPanel panelScroll_;
        [SerializeField] private UIPanel panelArrow_;
        [SerializeField] uConditionItem[] item_;

        public void Set( RV3_ItemTable _itemTable )
        {
            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;

            // With no item, every row is reset to None with detail 0. The array must hold at least
            // four rows.
            if( _itemTable == null )
            {
                item_[0].Set( eGetConditionType.None, 0 );
                item_[1].Set( eGetConditionType.None, 0 );
                item_[2].Set( eGetConditionType.None, 0 );
                item_[3].Set( eGetConditionType.None, 0 );
            }
            else
            {
                item_[0].Set( _itemTable.GetCondition1, _itemTable.DetailCondition1 );
                item_[1].Set( _itemTable.GetCondition2, _itemTable.DetailCondition2 );
                item_[2].Set( _itemTable.GetCondition3, _itemTable.DetailCondition3 );
                item_[3].Set( _itemTable.GetCondition4, _itemTable.DetailCondition4 );
            }
        }
    }
}
