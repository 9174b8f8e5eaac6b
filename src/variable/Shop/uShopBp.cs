using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using Revolt3;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uShopBp : MonoBehaviour
    {
        [SerializeField]
        UIPanel panelScroll_;

        [SerializeField]
        UIGrid grid_;

        [SerializeField]
        uTimer newRefreshTimer_;
        [SerializeField]
        UILabel labRefresh_;
        [SerializeField]
        UILabel labBtnRefresh_;
        [SerializeField]
        uWidgetWithLabel wwlRefresh_;

        List<uBpShopItem> item_ = new List<uBpShopItem>();

        public TimeSpan timer_ { get; private set; }
        DateTime refreshTime_;

        List<Revolt3.User.Data.ShopRandomItem> bpList_;

        int buyIndex_;

        bool inited_ = false;

        private void Start()
        {
            // label
            wwlRefresh_.Set();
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
            bpList_ = Revolt3.GameManager.Instance.UserData.shopBpList_;
            refreshTime_ = DateClass.ToDateTime(Revolt3.GameManager.Instance.UserData.shopBpSet_.refreshTime_);
            // set timer
            timer_ = refreshTime_ - DateClass.Now;
            newRefreshTimer_.Set(timer_);

            // items
            GameObject item = ResourceManager.Instance.LoadRes(Revolt3.Constants.ResourcePath.BpShopItem) as GameObject;
            for (int i = 0; i < bpList_.Count; i++)
            {
                if (i >= item_.Count || item_[i] == null)
                {
                    Transform trans = GameObject.Instantiate(item).transform;
                    trans.parent = grid_.transform;
                    trans.localPosition = new Vector3(i * grid_.cellWidth, 0, 0);
                    trans.localScale = Values.vector3One_;
                    var col = trans.GetComponent<uBpShopItem>();
                    col.Init(i, OnClick_Item);
                    col.Set(bpList_[i]);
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
                    item_[i].Set(bpList_[i]);
                }
            }
            if (item_.Count > bpList_.Count)
            {
                int count = item_.Count - bpList_.Count;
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
            if (GameManager.Instance.UserData.Bp >= bpList_[_index].price_)
            {
                uMsgBox_BuyIt.Value value = new uMsgBox_BuyIt.Value(
                    item_[_index].itemName_, bpList_[_index].price_.ToString("#,0"), 
                    bpList_[_index].priceType_, uMsgBox_BuyIt.Value.eType.Car, Buy);
                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_BUYIT, value);
            }
            else
            {
                UIManager.OpenErrorPopup(
                    Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP,
                    null);
            }
        }

        void Buy()
        {
            Revolt3.IABMgr.Instance.BuyItem(MyData.Data.eShopType.BPShop, bpList_[buyIndex_].priceType_,
                bpList_[buyIndex_].id_, () =>
                {
                    AnalyticsManager.Instance.SendEvent(Revolt3.Constants.Ananlytics.Category_Shop,
                        Revolt3.Constants.Ananlytics.Action_BPMarket,
                        Values.MakeString(bpList_[buyIndex_].id_.ToString(), "(",
                            bpList_[buyIndex_].itemId_.ToString(), " x ",
                            bpList_[buyIndex_].count_.ToString(), ")"),
                        Revolt3.Constants.Ananlytics.Value_Count);

                    item_[buyIndex_].Set(bpList_[buyIndex_]);
                });
        }

        public void ResetItem()
        {
            Init();
            if (gameObject.activeSelf)
            {
                StopAllCoroutines();
                StartCoroutine(CorTimer());
            }
        }

        public void OnClick_Refresh()
        {
            if (GameManager.Instance.UserData.shopBpSet_.refreshCount_ > 0)
            {
                uMsgBox_ShopRefresh.Value value = new uMsgBox_ShopRefresh.Value(
                    MyData.Data.eShopType.BPShop, () =>
                    {
                        NetworkManager.Instance.ShopRefresh(MyData.Data.eShopType.BPShop, () =>
                        {
                            AnalyticsManager.Instance.SendEvent(Revolt3.Constants.Ananlytics.Category_Shop,
                                Revolt3.Constants.Ananlytics.Action_BPMarket,
                                Revolt3.Constants.Ananlytics.Label_Refresh,
                                Revolt3.Constants.Ananlytics.Value_Count);
                            ResetItem();
                        });
                    });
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

        IEnumerator CorTimer()
        {
            while (true)
            {
                timer_ = refreshTime_ - DateClass.Now;
                newRefreshTimer_.Set(timer_);
                if (timer_.TotalSeconds <= 0)
                {
                    uPopupShop_BPAM.Instance.GetShopList(true);
                    break;
                }
                yield return new WaitForSeconds(0.5f);
            }
        }
    }
}
