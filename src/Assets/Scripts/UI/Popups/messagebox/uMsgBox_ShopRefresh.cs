/*
 * Asks the player to confirm a shop refresh. OnOpen looks up the refresh limit for the shop type
 * in the shop tables. It then reads the current count, price and currency from the player's saved
 * shop state and shows them. Confirm runs the caller's callback and then closes the box.
 */
using System.Collections;
using MyData.Data;
using UnityEngine;
using Revolt3;

namespace UISystem
{
    public class uMsgBox_ShopRefresh : SubUIBase
    {
        [SerializeField] private UILabel    labMsg_;
        [SerializeField] private uWidgetWithLabel wwlPrice_;
        [SerializeField] private UISprite icon_;

        private Value myValue_;

        #region Public SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_SHOP_REFRESH;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;

            int refreshMaxCount = 0;
            var tables = DataManager.GetRV3_ShopTables();
            // The first row whose shop type matches is used. If no row matches, the limit shown
            // stays 0.
            for (int i = 0; i < tables.Length; i++)
            {
                if (myValue_.type_ == tables[i].ShopType)
                {
                    refreshMaxCount = tables[i].ShopRefreshCount;
                    break;
                }
            }


            // 가격 설정
            eCostType costType = eCostType.None;
            int price = 0;
            int refreshCount = 0;

            // Only BPShop and AfterMarket have saved refresh state here. Any other type keeps cost
            // type None, price 0 and count 0, which hides the icon and shows a price of 0.
            if (myValue_.type_ == eShopType.BPShop)
            {
                costType = GameManager.Instance.UserData.shopBpSet_.priceType_;
                price = GameManager.Instance.UserData.shopBpSet_.price_;
                refreshCount = GameManager.Instance.UserData.shopBpSet_.refreshCount_;
            }
            else if (myValue_.type_ == eShopType.AfterMarket)
            {
                costType = GameManager.Instance.UserData.shopAfterSet_.priceType_;
                price = GameManager.Instance.UserData.shopAfterSet_.price_;
                refreshCount = GameManager.Instance.UserData.shopAfterSet_.refreshCount_;
            }


            // The looked-up template receives the current refresh count first and the maximum
            // second, for example 2 and 5.
            labMsg_.text = string.Format(GameManager.GetString(Constants.STR.RefreshMsg), refreshCount, refreshMaxCount);

            if (costType == eCostType.Coin)
            {
                icon_.spriteName = "icon-coin";
            }
            else if (costType == eCostType.Gem)
            {
                icon_.spriteName = "icon-jem";
            }
            else
            {
                icon_.cachedGameObject.SetActive(false);
            }

            // The "#,0" format adds group separators and drops decimals, so 12500 becomes 12,500.
            wwlPrice_.text_ = price.ToString("#,0");

            return base.OnOpen(_value);
        }

        #endregion

        #region Public

        public void OnClick_Confirm()
        {
            // The callback runs before the close starts. Calling it throws if the caller passed
            // null.
            myValue_.callback_();
            OnBtnClose();
        }

        #endregion

        public class Value : UIValueBase
        {
            public eShopType type_;
            public DelegateDefault callback_ = null;

            public Value(eShopType _type, DelegateDefault _callback)
            {
                type_ = _type;
                callback_ = _callback;
            }
        }
    }
}
