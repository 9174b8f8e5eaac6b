using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uShopAftermarket : MonoBehaviour
    {
        [SerializeField]
        UIPanel panelScroll_;

        [SerializeField]
        UIGrid grid_;

        [SerializeField]
        UILabel labNewItem_;
        [SerializeField]
        uTimer newItemTimer_;
        [SerializeField]
        UILabel labBtnRefresh_;
        [SerializeField]
        uWidgetWithLabel wwlRefresh_;

        List<uBpShopItem> item_ = new List<uBpShopItem>();

        public TimeSpan timer_ { get; private set; }
        DateTime refreshTime_;

        int buyIndex_;

        List<Revolt3.User.Data.ShopRandomItem> afterList_;

        private bool inited_ = false;

        private void Start()
        {
            // label
            labNewItem_.text = "New items in";
            wwlRefresh_.Set();
            if (!inited_)
            {
                newItemTimer_.gameObject.SetActive(false);
            }
        }

        private void OnEnable()
        {
            if (inited_)
            {
                StartCoroutine(CorTimer());
            }
        }

        private void OnDestroy()
        {
            StopAllCoroutines();
        }

        public void Init()
        {

            inited_ = true;
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;

            // timer
            afterList_ = Revolt3.GameManager.Instance.UserData.shopAfterList_;
            refreshTime_ = DateClass.ToDateTime(Revolt3.GameManager.Instance.UserData.shopAfterSet_.refreshTime_);
            newItemTimer_.gameObject.SetActive(true);

            // items
            GameObject item = ResourceManager.Instance.LoadRes(Revolt3.Constants.ResourcePath.BpShopItem) as GameObject;
            for (int i = 0; i < afterList_.Count; i++)
            {
                if (i >= item_.Count || item_[i] == null)
                {
                    Transform trans = GameObject.Instantiate(item).transform;
                    trans.parent = grid_.transform;
                    trans.localPosition = new Vector3(i * grid_.cellWidth, 0, 0);
                    trans.localScale = Values.vector3One_;
                    var col = trans.GetComponent<uBpShopItem>();
                    col.Init(i, OnClick_Item);
                    col.Set(afterList_[i]);
                    if (i < item_.Count)
                    {
                        item_[i] = col;
                    }
                    else
                    {
                        item_.Add(col);
                    }
                }
                else
                {
                    item_[i].Init(i, OnClick_Item);
                    item_[i].Set(afterList_[i]);
                }
            }
            if (item_.Count > afterList_.Count)
            {
                int count = item_.Count - afterList_.Count;
                for (int i = 0; i < count; i++)
                {
                    Destroy(item_[item_.Count - 1].gameObject);
                    item_.RemoveAt(item_.Count - 1);
                }
            }
        }

        void OnClick_Item(int _index)
        {
            buyIndex_ = _index;
            if (afterList_[_index].priceType_ == MyData.Data.eCostType.BP)
            {
                // check BP
                if (afterList_[_index].price_ > Revolt3.GameManager.Instance.UserData.Bp)
                {
                    UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP, null);
                    return;
                }
            }
            else if (afterList_[_index].priceType_ == MyData.Data.eCostType.Coin)
            {
                // check coin
                if (afterList_[_index].price_ > Revolt3.GameManager.Instance.UserData.Coin)
                {
                    UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
                    return;
                }
            }
            else if (afterList_[_index].priceType_ == MyData.Data.eCostType.Gem)
            {
                // check gem
                if (afterList_[_index].price_ > Revolt3.GameManager.Instance.UserData.Gem)
                {
                    UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
                    return;
                }
            }

            uMsgBox_BuyIt.Value.eType itemType;
            if (item_[_index].itemType == MyData.Data.eMaterialType.Piece)
                itemType = uMsgBox_BuyIt.Value.eType.Car;
            else
                itemType = uMsgBox_BuyIt.Value.eType.Item;

            uMsgBox_BuyIt.Value value = new uMsgBox_BuyIt.Value(
                item_[_index].itemName_, afterList_[_index].price_.ToString("#,0"), afterList_[_index].priceType_, itemType, Buy);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, value);
        }

        public void ResetItem()
        {
            Init();
            if (gameObject.activeSelf)
            {
                StopAllCoroutines();
                StartCoroutine(CorTimer());
            }
            grid_.Reposition();
        }

        public void Buy()
        {
            Revolt3.IABMgr.Instance.BuyItem(MyData.Data.eShopType.AfterMarket, afterList_[buyIndex_].priceType_,
                afterList_[buyIndex_].id_, () =>
            {
                AnalyticsManager.Instance.SendEvent(Revolt3.Constants.Ananlytics.Category_Shop,
                    Revolt3.Constants.Ananlytics.Action_AfterMarket,
                    Values.MakeString(afterList_[buyIndex_].id_.ToString(), "(",
                        afterList_[buyIndex_].itemId_.ToString(), " x ",
                        afterList_[buyIndex_].count_.ToString(), ")"),
                    Revolt3.Constants.Ananlytics.Value_Count);

                item_[buyIndex_].Set(afterList_[buyIndex_]);
            });
        }

        public void OnClick_Refresh()
        {
            if (Revolt3.GameManager.Instance.UserData.shopAfterSet_.refreshCount_ > 0)
            {
                uMsgBox_ShopRefresh.Value value = new uMsgBox_ShopRefresh.Value(MyData.Data.eShopType.AfterMarket, ShopRefresh);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_SHOP_REFRESH, value);
            }
            else
            {
                uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(
                    Revolt3.Constants.STR.RefreshOver_Title, 
                    Revolt3.Constants.STR.RefreshOver_Msg, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
            }
        }
        private void ShopRefresh()
        {
            Revolt3.NetworkManager.Instance.ShopRefresh(MyData.Data.eShopType.AfterMarket, 
                ResetItemCallback);
        }
        private void ResetItemCallback()
        {
            AnalyticsManager.Instance.SendEvent(
                            Revolt3.Constants.Ananlytics.Category_Shop,
                            Revolt3.Constants.Ananlytics.Action_AfterMarket,
                            Revolt3.Constants.Ananlytics.Label_Refresh,
                            Revolt3.Constants.Ananlytics.Value_Count);

            ResetItem();
        }


        IEnumerator CorTimer()
        {
            while (true)
            {
                timer_ = refreshTime_ - DateClass.Now;
                if (timer_.TotalSeconds <= 0)
                {
                    uPopupShop_BPAM.Instance.GetShopList(true);
                    break;
                }
                newItemTimer_.Set(timer_);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
