/*
 * Builds one shop card for each entry of the user's gem list and opens a purchase confirmation
 * when a card is clicked. Init instantiates the shop item prefab under the grid and fills each
 * card's amount, store price, sale badges and flags. It registers OnClick_Item with the card's
 * index. The confirmation's accept callback shows the loading screen and calls Buy, which passes
 * the remembered buyIndex_ to IABMgr and sends an analytics event when the purchase callback runs.
 */
using UnityEngine;
using MyData.Data;
using static Revolt3.Constants;
using static Revolt3.User.Data;

namespace UISystem.Shop
{
    public class uShopGemList : uShopItemList
    {
        #region Variabes
        private ShopGemItem[] gemList_;
        private int buyIndex_ = 0;
        #endregion

        #region Methods
        public override void Init()
        {
            base.Init();

            gemList_ = Revolt3.GameManager.Instance.UserData.shopGemList_;

            // item_ and gemList_ share indices, and that index is what each card hands back on
            // click.
            item_ = new uShopItem[gemList_.Length];

            GameObject prefab = ResourceManager.Instance.LoadRes(ResourcePath.ShopItem) as GameObject;

            for (int i = 0; i < item_.Length; i++)
            {
                Transform t = Instantiate(prefab).transform;
                t.parent = grid_.transform;
                // Cards are placed in one row by hand, the i-th at i times the cell width; with a
                // 200-wide cell, card 2 sits at x 400.
                t.localPosition = new Vector3(i * grid_.cellWidth, 0, 0);
                t.localScale = Values.vector3One_;

                item_[i] = t.GetComponent<uShopItem>();
                item_[i].Init(i, OnClick_Item);
                item_[i].SetCrystalCard(gemList_[i].qty_, gemList_[i].icon_);

                string _price = Revolt3.IABMgr.Instance.GetItemPrice(gemList_[i].id_);
                // Falls back to the table price when the store returns no price string.
                if (_price == null)
                    _price = gemList_[i].price_.ToString();

                item_[i].SetPrice(_price);

                // When both rates are positive the combined badge is used; otherwise only the
                // positive rate is shown. With neither, SetSale is not called and the event badge
                // stays hidden.
                if (gemList_[i].discountRate_ > 0f && gemList_[i].moreRate_ > 0f)
                {
                    item_[i].SetSale(gemList_[i].discountRate_, gemList_[i].moreRate_);
                }
                else if (gemList_[i].discountRate_ > 0f)
                {
                    item_[i].SetSale(eSaleType.Discount, gemList_[i].discountRate_);
                }
                else if (gemList_[i].moreRate_ > 0f)
                {
                    item_[i].SetSale(eSaleType.More, gemList_[i].moreRate_);
                }

                item_[i].SetNewItem(gemList_[i].isNew_);
                // Runs after the sale setup because SetBestItem places the best badge beside
                // whichever sale label is showing.
                item_[i].SetBestItem(gemList_[i].isBest_);
            }
        }
        #endregion

        #region InputEvent

        void OnClick_Item(int _index)
        {
            // Buy reads this field later, from the confirmation callback, so it has to be set
            // before the message box opens.
            buyIndex_ = _index;

            string _priceString = Revolt3.IABMgr.Instance.GetItemPrice(gemList_[_index].id_);

            uMsgBox_BuyIt.Value _val = new uMsgBox_BuyIt.Value(
                _priceString,
                gemList_[_index].priceType_,
                uMsgBox_BuyIt.Value.eType.Gem,
                delegate() {

                    Revolt3.GameManager.Instance.ShowLoading(true);
                    Buy();
            });

            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, _val);
        }

        string GetBillingID(int _index)
        {
            if (gemList_[_index].discountRate_ > 0)
                return Values.MakeString(gemList_[_index].id_.ToString(), gemList_[_index].discountRate_.ToString("0"));
            else
                return gemList_[_index].id_.ToString();
        }

        public void Buy()
        {
            Revolt3.IABMgr.Instance.BuyItem(eShopType.GemShop, eCostType.Cash, gemList_[buyIndex_].id_, delegate {
                
                    AnalyticsManager.Instance.SendEvent(
                    Revolt3.Constants.Ananlytics.Category_Shop,
                    Revolt3.Constants.Ananlytics.Action_Gem,
                    Values.MakeString(gemList_[buyIndex_].id_.ToString(), "(", gemList_[buyIndex_].qty_.ToString(), " " , Revolt3.Constants.Ananlytics.Label_Gem , ")"),
                    Revolt3.Constants.Ananlytics.Value_Count);
            });
        }

        #endregion
    }
}
