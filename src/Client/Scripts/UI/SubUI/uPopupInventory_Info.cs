/*
 * Detail popup for one material item. It shows where the item is found, its info and its sell
 * price, and it opens the sell popup. InitData runs on open and again on every inventory change
 * through a subscription that OnClose removes. The price label is built only once, in OnOpen,
 * because it depends only on the table's SellPrice.
 */
using System.Collections;
using Revolt3;
using UnityEngine;

namespace UISystem
{
    public class uPopupInventory_Info : SubUIBase
    {
        #region Value
        public class Value : UIValueBase
        {
            public MyData.Data.RV3_ItemTable itemTable_;

            public Value(MyData.Data.RV3_ItemTable _table)
            {
                itemTable_ = _table;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField]
        private UISystem.Inventory.uFindMaterialList materialList_ = null;
        [SerializeField]
        private UISystem.Inventory.uMaterialInfo materialInfo_ = null;
        [SerializeField] UILabel labSell_ = null;
        [SerializeField]
        private uWidgetWithLabel wwlPrice_ = null;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.

        #endregion;

        #region public function


        private MyData.Data.RV3_ItemTable itemTable_ = null;
        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_INVENTORY_INFO; }
        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            GameManager.Instance.UserData.OnChangeInventoryMaterials += InitData;
            itemTable_ = ((Value)_value).itemTable_;

            InitData();

            // The localized sell-price text, combined by Values.MakeString, serves as the format
            // template. Its placeholder receives the price formatted with "#,0", so 1200 becomes
            // "1,200".
            wwlPrice_.text_ = string.Format(Values.MakeString(" ", GameManager.GetString(Constants.STR.SellItemPrice)), itemTable_.SellPrice.ToString("#,0"));

            return base.OnOpen(_value);
        }
        public override IEnumerator OnClose()
        {
            GameManager.Instance.UserData.OnChangeInventoryMaterials -= InitData;
            return base.OnClose();
        }
        void InitData()
        {
            materialList_.Set(itemTable_);
            materialInfo_.Set(itemTable_);
        }

        public void OnClick_Sell()
        {
            // The sell popup receives the same item table row.
            uPopupInventory_Sell.Value value = new uPopupInventory_Sell.Value(itemTable_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY_SELL, value);
        }

        #endregion;
    }
}
