/*
 * Builds the shop's coin-priced package list: Init hides the ad view, raises the scroll panel
 * above its parent panel, keeps only package goods priced in coins from the goods table, and
 * spawns one prefab per kept entry under the grid, passing each its table row.
 */
using UnityEngine;
using MyData.Data;
using System.Collections.Generic;

namespace UISystem.Shop
{
    public class uShopCoinPack : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        UIPanel panelScroll_;
        [SerializeField]
        GameObject objPrefab_;
        [SerializeField]
        Transform grid_;

        [SerializeField]
        GameObject m_ViewAds = null;
        #endregion

        List<RV3_ShopGoodsTable> goodsList_ = new List<RV3_ShopGoodsTable>();


        #region Methods
        public void Init()
        {
            if (m_ViewAds != null)
                m_ViewAds.SetActive(false);

            // One depth above the enclosing panel, so the scroll list draws over it.
            panelScroll_.depth = GetComponentInParent<UIPanel>().depth + 1;

            goodsList_.Clear();

            RV3_ShopGoodsTable[] tables = DataManager.GetRV3_ShopGoodsTables();

            for (int i = 0; i < tables.Length; i++)
            {
                if (tables[i].GoodsType == eGoodsType.Package && tables[i].GoodsPriceType == eCostType.Coin)
                    goodsList_.Add(tables[i]);
            }

            for (int i = 0; i < goodsList_.Count; i++)
            {
                Transform t = Object.Instantiate(objPrefab_).transform;
                t.parent = grid_;
                // Items sit 250 units apart on x, so the fourth entry (i = 3) lands at x = 750.
                t.localPosition = new Vector3(i * 250, 0, 0);
                t.localScale = Values.vector3One_;

                uCoinPackItem comp = t.GetComponent<uCoinPackItem>();
                comp.Set(goodsList_[i]);
            }
        }
        #endregion

        #region InputEvent
        public void OnClick_ViewAD()
        {
        }
        #endregion
    }
}
