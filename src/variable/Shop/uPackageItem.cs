using UnityEngine;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uPackageItem : MonoBehaviour
    {
        [SerializeField]
        UILabel labTitle_;
        [SerializeField]
        UILabel labSubTitle_;
        [SerializeField]
        UILabel labMsg_;

        [SerializeField]
        UILabel labCash_;
        [SerializeField]
        UISprite iconPrice_;
        [SerializeField]
        UILabel labPrice_;

        [SerializeField]
        uMonthlyItem[] item_;

        [SerializeField]
        UILabel labBtn_;
        

        public int index_;

        int itemID_;
        MyData.Data.RV3_ItemSET itemSet_;
        MyData.Data.eCostType goodsType_;

        public void Set(int _index, MyData.Data.RV3_ShopGoodsTable _goodsTable)
        {
            index_ = _index;
            itemID_ = _goodsTable.ID;
            goodsType_ = _goodsTable.GoodsPriceType;

            // price index
            labCash_.cachedGameObject.SetActive(goodsType_ == MyData.Data.eCostType.Cash);
            iconPrice_.cachedGameObject.SetActive(goodsType_ != MyData.Data.eCostType.Cash);
            if (goodsType_ == MyData.Data.eCostType.Cash)
            {
                labCash_.text = Revolt3.IABMgr.Instance.GetItemPrice(itemID_);
            }
            else
            {
                if (goodsType_ == MyData.Data.eCostType.Coin)
                {
                    iconPrice_.spriteName = "icon-coin";
                }
                else if (goodsType_ == MyData.Data.eCostType.Gem)
                {
                    iconPrice_.spriteName = "icon-jem";
                }
                else
                {
                    iconPrice_.spriteName = "icon-bp";
                }
                labPrice_.text = _goodsTable.GoodsPrice.ToString("#,0");
            }

            // set item info
            itemSet_ = MyData.Data.DataManager.GetRV3_ItemSET(_goodsTable.GoodsCount);
            labTitle_.text = Revolt3.GameManager.GetString(itemSet_.String1);
            labSubTitle_.text = Revolt3.GameManager.GetString(itemSet_.String2);
            labMsg_.text = Revolt3.GameManager.GetString(itemSet_.String3);

            for (int i = 0; i < item_.Length; i++)
            {
                item_[i].gameObject.SetActive(true);
            }
            if (!SetItem(item_[0], itemSet_.ItemID1, itemSet_.ItemCount1))
            {
                // set coin value and clear
                item_[0].Set(MyData.Data.eRewardType.Coin, itemSet_.Coin);
                for (int i = 1; i < item_.Length; i++)
                {
                    item_[i].gameObject.SetActive(false);
                }
            }
            else if (!SetItem(item_[1], itemSet_.ItemID2, itemSet_.ItemCount2))
            {
                // set coin value and clear
                item_[1].Set(MyData.Data.eRewardType.Coin, itemSet_.Coin);
                for (int i = 2; i < item_.Length; i++)
                {
                    item_[i].gameObject.SetActive(false);
                }
            }
            else if (!SetItem(item_[2], itemSet_.ItemID3, itemSet_.ItemCount3))
            {
                // set coin value and clear
                item_[2].Set(MyData.Data.eRewardType.Coin, itemSet_.Coin);
                // clear remain item
                item_[3].gameObject.SetActive(false);
            }
            else if (!SetItem(item_[3], itemSet_.ItemID4, itemSet_.ItemCount4))
            {
                // set coin value and clear
                item_[3].Set(MyData.Data.eRewardType.Coin, itemSet_.Coin);
            }
        }

        bool SetItem(uMonthlyItem _item, int _itemID, int _itemCount)
        {
            if (_itemID == 0)
            {
                return false;
            }

            _item.Set(_itemID, _itemCount);
            return true;
        }

        #region button event
        public void OnClick_Buy()
        {
            var price = Revolt3.IABMgr.Instance.GetItemPrice(itemID_);
            uMsgBox_BuyIt.Value value = new uMsgBox_BuyIt.Value(price, goodsType_,
                uMsgBox_BuyIt.Value.eType.Package, () =>
                {
                    Revolt3.GameManager.Instance.ShowLoading(true);
                    Buy();
                });
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, value);
        }

        void Buy()
        {
            Revolt3.IABMgr.Instance.BuyItem(MyData.Data.eShopType.PackageShop,
                goodsType_, itemID_, () =>
                {
                    if (goodsType_ == MyData.Data.eCostType.Cash)
                    {
                        AnalyticsManager.Instance.SendEvent(
                            Revolt3.Constants.Ananlytics.Category_Shop, 
                            Revolt3.Constants.Ananlytics.Action_Package,
                            itemID_.ToString(),
                            Revolt3.Constants.Ananlytics.Value_Count);
                    }
                });
        }

        public void OnClick_View()
        {
            Debug.Log("itemID : " + itemID_ + ", " + goodsType_);

            uPopupShopPackage.Value value = new uPopupShopPackage.Value(itemSet_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_PACKAGE, value);
        }
        #endregion
    }
}
