using MyData.Data;
using UnityEngine;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uShopCoinList : uShopItemList
    {
        Revolt3.User.Data.ShopCoinItem[] coinList_;

        int buyIndex_ = -1;

        public override void Init()
        {
            base.Init();

            coinList_ = Revolt3.GameManager.Instance.UserData.shopCoinList_;
            item_ = new uShopItem[coinList_.Length];

            // items
            GameObject item = ResourceManager.Instance.LoadRes(Revolt3.Constants.ResourcePath.ShopItem) as GameObject;
            for (int i = 0; i < item_.Length; i++)
            {
                Transform trans = GameObject.Instantiate(item).transform;
                trans.parent = grid_.transform;
                trans.localPosition = new Vector3(i * grid_.cellWidth, 0, 0);
                trans.localScale = Values.vector3One_;
                item_[i] = trans.GetComponent<uShopItem>();
                item_[i].Init(i, OnClick_Item);
                item_[i].SetCoinCard(coinList_[i].qty_, coinList_[i].icon_, coinList_[i].subIcon_);
                item_[i].SetPrice(coinList_[i].price_);
                if (coinList_[i].discountRate_ > 0 && coinList_[i].moreRate_ > 0)
                {
                    item_[i].SetSale(coinList_[i].discountRate_, coinList_[i].moreRate_);
                }
                else if (coinList_[i].discountRate_ > 0)
                {
                    item_[i].SetSale(eSaleType.Discount, coinList_[i].discountRate_);
                }
                else if (coinList_[i].moreRate_ > 0)
                {
                    item_[i].SetSale(eSaleType.More, coinList_[i].moreRate_);
                }
                item_[i].SetNewItem(coinList_[i].isNew_);
                item_[i].SetBestItem(coinList_[i].isBest_);
            }
        }

        #region button event
        public void OnClick_Item(int _index)
        {
            buyIndex_ = _index;
            if (coinList_[_index].price_ > Revolt3.GameManager.Instance.UserData.Gem)
            {
                uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(
                    Revolt3.Constants.STR.NeedMore_Gem, 
                    eCautionButtonType.CONFIRM_CANCLE, () =>
                    {
                        if (uPopupShop_Main.Instance != null)
                        {
                            uPopupShop_Main.Instance.SetButton(eShopMainType.GemShop);
                        }
                    }, null);
                value.msg_ = Revolt3.Constants.STR.NeedMoreMsg_Gem;
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
            }
            else
            {
                uMsgBox_BuyIt.Value value = new uMsgBox_BuyIt.Value(coinList_[_index].price_.ToString("#,0"),
                    coinList_[_index].priceType_, uMsgBox_BuyIt.Value.eType.Coin, Buy);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, value);
            }
        }

        public void Buy()
        {
            Revolt3.IABMgr.Instance.BuyItem(MyData.Data.eShopType.CoinShop, coinList_[buyIndex_].priceType_,
                coinList_[buyIndex_].id_, () =>
                {
                    AnalyticsManager.Instance.SendEvent(Revolt3.Constants.Ananlytics.Category_Shop,
                        Revolt3.Constants.Ananlytics.Action_Coin,
                        Values.MakeString(coinList_[buyIndex_].id_.ToString(), "(",
                            coinList_[buyIndex_].qty_.ToString(), " ", Revolt3.Constants.Ananlytics.Label_Coin, ")"),
                        Revolt3.Constants.Ananlytics.Value_Count);

                    uPopupSignature.Value.eCardType type = uPopupSignature.Value.eCardType.White;
                    if(buyIndex_ >= (coinList_.Length - 1))
					{
                        type = uPopupSignature.Value.eCardType.Gold;
                    }
                    else if(buyIndex_ >= (coinList_.Length / 2))
					{
                        type = uPopupSignature.Value.eCardType.Silver;
					}
                    uPopupSignature.Value value = new uPopupSignature.Value(type);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SIGNATURE, value);
                });
        }
        #endregion
    }
}
