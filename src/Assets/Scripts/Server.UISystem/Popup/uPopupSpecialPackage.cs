/*
 * Lists the rewards of a package item set in a horizontal grid. CorMakeItem gathers the set's up
 * to eight item entries that have a positive ID and creates one prefab instance per entry, one per
 * frame. It then appends a coin entry when the set grants coins. OnOpen sets the title and lifts
 * the scroll and arrow panels over the host panel before starting it.
 */
using MyData.Data;
using Revolt3;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UISystem.Shop
{
    public class uPopupShopPackage : SubUIBase
    {
        [SerializeField]    private UILabel labTitle_ = null;
        [SerializeField]    private UIPanel panelScroll_ = null;
        [SerializeField]    private UIPanel panelArrow_ = null;
        [SerializeField]    private UIScrollBar scrollBar_ = null;
        [SerializeField]    private UIGrid grid_ = null;
        [SerializeField]    private GameObject objPrefab_ = null;

        private Value myValue_ = null;

        /// <summary>
        /// Item entries appended by CorMakeItem, in item-set order.
        /// </summary>
        List<itemInfo> info_ = new List<itemInfo>();
        public class Value : UIValueBase
        {
            public RV3_ItemSET itemSet_;
            public Value(RV3_ItemSET _itemSet) { itemSet_ = _itemSet; }
        }
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_PACKAGE; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;
            labTitle_.text = GameManager.GetString(myValue_.itemSet_.String1);

            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;

            StartCoroutine(CorMakeItem());

            return base.OnOpen(_value);
        }
        private IEnumerator CorMakeItem()
        {
            // Entries with an ID of zero or below are skipped, so gaps in the set leave no empty
            // cells.
            if (myValue_.itemSet_.ItemID1 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID1, myValue_.itemSet_.ItemCount1));

            if (myValue_.itemSet_.ItemID2 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID2, myValue_.itemSet_.ItemCount2));

            if (myValue_.itemSet_.ItemID3 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID3, myValue_.itemSet_.ItemCount3));

            if (myValue_.itemSet_.ItemID4 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID4, myValue_.itemSet_.ItemCount4));

            if (myValue_.itemSet_.ItemID5 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID5, myValue_.itemSet_.ItemCount5));

            if (myValue_.itemSet_.ItemID6 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID6, myValue_.itemSet_.ItemCount6));

            if (myValue_.itemSet_.ItemID7 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID7, myValue_.itemSet_.ItemCount7));

            if (myValue_.itemSet_.ItemID8 > 0)
                info_.Add(new itemInfo(myValue_.itemSet_.ItemID8, myValue_.itemSet_.ItemCount8));

            for (int i = 0; i < info_.Count; i++)
            {
                uPackageListItem item = GetItem(i);
                item.Init(info_[i].id_, info_[i].count_);
                // Waits a frame after each entry, spreading the instantiation over frames.
                yield return new WaitForEndOfFrame();
            }

            int itemCount = info_.Count;
            if (myValue_.itemSet_.Coin > 0)
            {
                // The coin entry takes the cell right after the last item, e.g. index 3 when three
                // items exist.
                uPackageListItem item = GetItem(info_.Count);
                item.Init(myValue_.itemSet_.Coin);
                itemCount++;
            }
            
            // The arrow is shown when there are four or fewer entries, coins included, and hidden
            // above that.
            panelArrow_.cachedGameObject.SetActive(itemCount <= 4);
        }

        /// <summary>
        /// Creates a fresh instance on each call; nothing is pooled. The x position is index times
        /// cell width, e.g. index 3 with cellWidth 200 gives x 600.
        /// </summary>
        private uPackageListItem GetItem(int _index)
        {
            float posX = grid_.cellWidth;
            Transform item = Instantiate<GameObject>(objPrefab_).transform;
            
            item.parent = grid_.transform;
            item.localScale = Values.vector3One_;
            item.localPosition = new Vector3(_index * posX, 0, 0);
            item.gameObject.SetActive(true);
            return item.GetComponent<uPackageListItem>();
        }

        /// <summary>
        /// Plain pair of an item ID and its count.
        /// </summary>
        private class itemInfo
        {
            public int id_;
            public int count_;
            public itemInfo(int _id, int _count)
            {
                id_ = _id;
                count_ = _count;
            }
        }
    }
}
