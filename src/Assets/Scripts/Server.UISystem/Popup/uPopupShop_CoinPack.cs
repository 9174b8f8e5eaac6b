/*
 * Shows the contents of a coin pack before purchase. The goods row passed in names an item set,
 * whose title, message and up to five item rewards fill five fixed slots, followed by the set's
 * coin reward. CheckItem fills the slots in order, and the first empty slot either shows the coins
 * or ends the list, hiding all later slots. The row of shown slots is then centered. OnClick_Buy
 * closes the popup and starts the purchase, sending an analytics event on success.
 */
using MyData.Data;
using Revolt3;
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uPopupShop_CoinPack : SubUIBase
    {
        public class Value : UIValueBase
        {
            public RV3_ShopGoodsTable goodsTable_;
            public Value(RV3_ShopGoodsTable _goodsTable) { goodsTable_ = _goodsTable; }
        }
        [SerializeField]    private UILabel labTitle_ = null;
        [SerializeField]    private UILabel labMsg_ = null;
        [SerializeField]    private Transform itemBox_ = null;

        [SerializeField]    private Shop.uMonthlyItem[] item_ = new Shop.uMonthlyItem[5];

        #region private
        private int itemID_;
        private RV3_ItemSET itemSet_;
        private Transform lastItem_ = null;
        private bool emptyFound_ = false;
        private Value myValue_ = null;
        #endregion

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_COINPACK; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            if (_value != null)
                myValue_ = (Value)_value;

            itemID_ = myValue_.goodsTable_.ID;
            // The goods row's GoodsCount field is used as the item set ID.
            itemSet_ = DataManager.GetRV3_ItemSET(myValue_.goodsTable_.GoodsCount);

            labTitle_.text = GameManager.GetString(itemSet_.String1);
            labMsg_.text = GameManager.GetString(itemSet_.String3);
            // Both are reset on each open because CheckItem reads and writes them across the five
            // calls.
            lastItem_ = null;
            emptyFound_ = false;
            
            CheckItem(item_[0], 0, itemSet_.ItemID1, itemSet_.ItemCount1);
            CheckItem(item_[1], 1, itemSet_.ItemID2, itemSet_.ItemCount2);
            CheckItem(item_[2], 2, itemSet_.ItemID3, itemSet_.ItemCount3);
            CheckItem(item_[3], 3, itemSet_.ItemID4, itemSet_.ItemCount4);
            CheckItem(item_[4], 4, itemSet_.ItemID5, itemSet_.ItemCount5);

            if (lastItem_ != null)
            {
                // Shifts the box left by half the last shown slot's x, scaled by the box's scale:
                // a last slot at x 400 with scale 1 moves the box to x -200, centering the row.
                float fx = lastItem_.localPosition.x * 0.5f * itemBox_.localScale.x;
                itemBox_.localPosition = new Vector3(fx * -1, itemBox_.localPosition.y, itemBox_.localPosition.z);
            }
            return base.OnOpen(_value);
        }

        private void CheckItem(Shop.uMonthlyItem _item, int _index, int _itemID, int _itemCount)
        {
            if (SetItem(_item, _itemID, _itemCount) == false)
            {
                // Only the first empty slot is handled; later ones were already hidden by it.
                if (emptyFound_)
                    return;
                emptyFound_ = true;
                int _nextIndex = 0;
                if(itemSet_.Coin > 0)
                {
                    _item.Set(eRewardType.Coin, itemSet_.Coin);
                    lastItem_ = _item.transform;
                    // Example: IDs in slots 0 and 1, slot 2 empty, Coin 500 gives slot 2 showing
                    // 500 coins and slots 3 and 4 hidden; with Coin 0, slots 2 to 4 are hidden.
                    // With all five slots filled, the coin reward has no slot.
                    _nextIndex = _index + 1;
                }
                else {_nextIndex = _index;}

                if (_nextIndex >= item_.Length)
                    return;

                for (int i = _nextIndex; i < item_.Length; i++)
                    item_[i].gameObject.SetActive(false);
            }
            else
                lastItem_ = _item.transform;
        }
        private bool SetItem(Shop.uMonthlyItem _item, int _itemID, int _itemCount)
        {
            // An ID of 0 marks an unused entry in the item set.
            if (_itemID == 0) return false;

            _item.Set(_itemID, _itemCount);
            return true;
        }

        public void OnClick_Buy()
        {
            UIManager.Instance.CloseSubUI(() =>
            {
                IABMgr.Instance.BuyItem(eShopType.PackageShop, myValue_.goodsTable_.GoodsPriceType, itemID_, () =>
                {
                    AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Shop, Constants.Ananlytics.Action_PartPack, itemID_.ToString(), Constants.Ananlytics.Value_Count);
                });
            }, 1);
        }
    }
}
