/*
 * Sell-quantity popup. It reads the owned count of the item, takes a typed quantity, shows the
 * total price, and switches its single button between Continue, which sends the sell request, and
 * Cancel, which closes. btnState_ records the button's current role and is changed only through
 * SetButton. OnBtnClose is subscribed to inventory changes, so the popup closes itself whenever
 * materials change, for example after a sale. OnClose removes that subscription.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uPopupInventory_Sell : SubUIBase
    {
        #region Value
        public class Value : UIValueBase
        {
            public MyData.Data.RV3_ItemTable table_;

            public Value(MyData.Data.RV3_ItemTable _table)
            {
                table_ = _table;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField] UILabel labValue_Count_ = null;
        [SerializeField] UILabel labValue_Total_ = null;
        [SerializeField] UILabel labInput_ = null;
        [SerializeField] UILabel labBtn_ = null;
        [SerializeField] Btn_NGUIEvent btn_ = null;

        private MyData.Data.RV3_ItemTable itemTable_;
        private int totalCount_ = 0;
        private int sellCount_ = 0;
        /// <summary>
        /// True means the button acts as Continue and sends a sale; false means it acts as Cancel
        /// and closes.
        /// </summary>
        private bool btnState_ = false;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.

        #endregion;

        #region public function


        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_INVENTORY_SELL; }
        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            itemTable_ = ((Value)_value).table_;
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials += OnBtnClose;
            
            // The owned count is read once at open. Any change to it closes the popup through the
            // subscription.
            totalCount_ = Revolt3.GameManager.Instance.UserData.GetInvenCount(itemTable_.ID);
            labValue_Count_.text = totalCount_.ToString("#,0");
            labValue_Total_.text = "0";

            // The popup starts in the Cancel state until a valid quantity is typed.
            SetButton(false);
            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials -= OnBtnClose;
            return base.OnClose();
        }

        public void OnClick_Button()
        {
            if(btnState_)
            {
                // The popup does not close here. It closes when the resulting inventory change
                // fires OnBtnClose.
                Revolt3.NetworkManager.Instance.SellInventoryItem(itemTable_.ID, sellCount_);
            }
            else
            {
                OnBtnClose();
            }
        }

        public void OnChange_Value()
        {
            // Empty text, text that is not a number, or a value below 1 gives sellCount_ 0 and a
            // Cancel button. For example, "abc" shows a total of "0".
            bool state = true;
            if (labInput_.text.Length < 1)
            {
                state = false;
                sellCount_ = 0;
            }
            else if (!int.TryParse(labInput_.text, out sellCount_) || sellCount_ < 1)
            {
                state = false;
                sellCount_ = 0;
            }

            // The total is shown even when the count exceeds what is owned. With SellPrice 100 and
            // 3 owned, "5" shows "500" but stays in Cancel, while "2" shows "200" and switches to
            // Continue.
            labValue_Total_.text = (sellCount_ * itemTable_.SellPrice).ToString("#,0");

            if(sellCount_ > totalCount_)
            {
                state = false;
            }

            SetButton(state);
        }

        void SetButton(bool _continue)
        {
            btnState_ = _continue;
            if(_continue)
            {
                // Sprite names for the Continue look. The Cancel branch uses a different set but
                // the same disabled sprite.
                btn_.NormalImg = "BtnSet05_N";
                btn_.PressImg = "BtnSet05_H";
                btn_.DisableImg = "BtnSet_Disable";
                labBtn_.text = Revolt3.Constants.STR.Continue;
            }
            else
            {
                btn_.NormalImg = "BtnSet01_N";
                btn_.PressImg = "BtnSet01_H";
                btn_.DisableImg = "BtnSet_Disable";
                labBtn_.text = Revolt3.Constants.STR.Cancel;
            }
            // Called in both states, so the button stays enabled. Only its role and its look
            // change.
            btn_.Enable();
        }
        #endregion;
    }
}
