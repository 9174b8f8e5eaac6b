/*
 * Materials inventory with five tabs, in the order Iron, Plastic, Gum, Carbon, Titanium. OnOpen
 * binds each top menu to its index, sorts the item table into one list per material, and selects
 * tab 0. SelectMenu stores the chosen tab in nowSelect_, so InitData, which is subscribed to
 * inventory changes, redraws the same tab. SetMaterial maps tab indices 0 to 4 to the lists in
 * that fixed order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UISystem
{
    public class uPopupInventory : SubUIBase
    {
        #region private variable.
        [SerializeField]
        private uTopMenuWidget[] topMenu_ = null;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.
        /// <summary>
        /// Last selected tab. InitData uses it to redraw the same tab after an inventory change.
        /// </summary>
        private int nowSelect_ = 0;
        #endregion;

        #region public function

        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_INVENTORY; }
        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Removed again in OnClose, so redraws happen only while the popup is open.
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials += InitData;

            for (int i = 0; i < topMenu_.Length; i++)
            {
                topMenu_[i].Set(i, SelectMenu);
            }

            MyData.Data.RV3_ItemTable[] itemTable = MyData.Data.DataManager.GetRV3_ItemTables();
            for (int i = 0; i < itemTable.Length; i++)
            {
                // Items of any other material type go into no list and so appear under no tab.
                if (itemTable[i].MaterialType == MyData.Data.eMaterialType.Iron)
                {
                    ironList_.Add(itemTable[i]);
                }
                else if (itemTable[i].MaterialType == MyData.Data.eMaterialType.Plastic)
                {
                    plasticList_.Add(itemTable[i]);
                }
                else if (itemTable[i].MaterialType == MyData.Data.eMaterialType.Gum)
                {
                    gumList_.Add(itemTable[i]);
                }
                else if (itemTable[i].MaterialType == MyData.Data.eMaterialType.Carbon)
                {
                    carbonList_.Add(itemTable[i]);
                }
                else if (itemTable[i].MaterialType == MyData.Data.eMaterialType.Titanium)
                {
                    titaniumList_.Add(itemTable[i]);
                }
            }

            SelectMenu(0);
            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials -= InitData;
            return base.OnClose();
        }
        /// <summary>
        /// SubUI가 Open했을시 숨겨야할 Parent UI가 있는지. True면 숨김.
        /// </summary>
        public override bool IsHideParentUI() { return true; }

        private void InitData()
        {
            // Redraws the current tab rather than returning to tab 0.
            SelectMenu(nowSelect_);
        }
        #region 메뉴

        [SerializeField]
        private UISystem.Inventory.uMaterialMenu materialSet_ = null;

        private List<MyData.Data.RV3_ItemTable> ironList_ = new List<MyData.Data.RV3_ItemTable>();
        private List<MyData.Data.RV3_ItemTable> plasticList_ = new List<MyData.Data.RV3_ItemTable>();
        private List<MyData.Data.RV3_ItemTable> gumList_ = new List<MyData.Data.RV3_ItemTable>();
        private List<MyData.Data.RV3_ItemTable> carbonList_ = new List<MyData.Data.RV3_ItemTable>();
        private List<MyData.Data.RV3_ItemTable> titaniumList_ = new List<MyData.Data.RV3_ItemTable>();

        /// <summary>
        /// Only the matching index loads materials. An index outside topMenu_ deactivates every tab
        /// and loads nothing.
        /// </summary>
        private void SelectMenu(int _index)
        {
            nowSelect_ = _index;
            for (int i = 0; i < topMenu_.Length; i++)
            {
                if(i == _index)
                {
                    topMenu_[i].SetActive(true);
                    SetMaterial(i);
                }
                else
                {
                    topMenu_[i].SetActive(false);
                }
            }
        }

        void SetMaterial(int _index)
        {
            // An index above 4 matches no case and leaves materialSet_ as it was.
            switch (_index)
            {
                case 0:
                    materialSet_.Set(MyData.Data.eMaterialType.Iron, ironList_);
                    break;
                case 1:
                    materialSet_.Set(MyData.Data.eMaterialType.Plastic, plasticList_);
                    break;
                case 2:
                    materialSet_.Set(MyData.Data.eMaterialType.Gum, gumList_);
                    break;
                case 3:
                    materialSet_.Set(MyData.Data.eMaterialType.Carbon, carbonList_);
                    break;
                case 4:
                    materialSet_.Set(MyData.Data.eMaterialType.Titanium, titaniumList_);
                    break;
            }
        }

        #endregion
        #endregion;
    }
}
