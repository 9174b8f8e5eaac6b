using System.Collections.Generic;
using UnityEngine;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uPackageShop : MonoBehaviour
    {
        [SerializeField]
        UIScrollView scrollView_;
        [SerializeField]
        uPageIndicator pageIndicator_;
        [SerializeField]
        UIWrapContent wrapContent_;
        [SerializeField]
        UICenterOnChild centerOnChild_;

        [SerializeField]
        List<uPackageItem> items_ = new List<uPackageItem>();

        List<MyData.Data.RV3_ShopGoodsTable> packageShop_ = new List<MyData.Data.RV3_ShopGoodsTable>();

        private void OnEnable()
        {
            uPopupShop_Main.SetScrollArrow(scrollView_.enabled);
        }

        public void Init()
        {
            if (m_ViewAds != null)
            {
                m_ViewAds.SetActive(false);
            }

            // sorted
            scrollView_.GetComponent<UIPanel>().depth = GetComponentInParent<UIPanel>().depth + 1;
            var shop = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
            for (int i = 0; i < shop.Length; i++)
            {
                if (shop[i].ShopType == MyData.Data.eShopType.PackageShop
                    && shop[i].GoodsPriceType == MyData.Data.eCostType.Cash)
                {
                    packageShop_.Add(shop[i]);
                }
            }

            packageShop_.Sort((_table1, _table2) =>
                {
                    if (_table1.GoodsSlot > _table2.GoodsSlot)
                    {
                        return 1;
                    }
                    return -1;
                });

            if (packageShop_.Count == 2)
            {
                items_[2].transform.parent = transform;
                items_[2].gameObject.SetActive(false);
                wrapContent_.SortAlphabetically();
            }

            // list item
            if (packageShop_.Count > 1)
            {
                scrollView_.enabled = true;
                pageIndicator_.Init(packageShop_.Count, 0);
                pageIndicator_.gameObject.SetActive(true);

                for (int i = 0; i < items_.Count; i++)
                {
                    if (i < packageShop_.Count)
                    {
                        items_[i].Set(i, packageShop_[i]);
                    }
                }

                wrapContent_.maxIndex = packageShop_.Count - 1;
                wrapContent_.onInitializeItem = OnInitializeItem;
                centerOnChild_.onCenter = OnCenterCallback;
            }
            else
            {
                centerOnChild_.enabled = wrapContent_.enabled = scrollView_.enabled = false;

                items_[0].Set(0, packageShop_[0]);
                for (int i = 1; i < items_.Count; i++)
                {
                    items_[i].gameObject.SetActive(false);
                }
                pageIndicator_.gameObject.SetActive(false);
            }
        }

        void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
        {
            var item = go.GetComponent<uPackageItem>();
            item.Set(realIndex, packageShop_[realIndex]);
        }

        void OnCenterCallback(GameObject go)
        {
            var item = go.GetComponent<uPackageItem>();
            pageIndicator_.CurrentPage_ = item.index_;
        }

        #region button event
        [SerializeField]
        private GameObject m_ViewAds;
        public void OnClick_ViewAD()
        {
        }
        #endregion
    }
}
