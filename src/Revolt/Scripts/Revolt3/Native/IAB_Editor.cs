/*
 * Editor billing backend that fakes the store. Init lists a dollar price for every goods row
 * outside the coin shop, keyed by its table id. BillingStart reports success at once with a null
 * receipt.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3
{
    public class IAB_Editor : IAB_Base
    {
        public override void Init()
        {
            // for test
            MyData.Data.RV3_ShopGoodsTable[] _tns = MyData.Data.DataManager.GetRV3_ShopGoodsTables();
            for (int i = 0; i < _tns.Length; ++i)
            {
                if (_tns[i].ShopType == eShopType.CoinShop)
                    continue;

                IABMgr.Instance.SetItemPrice(_tns[i].ID.ToString(), Values.MakeString("$", _tns[i].GoodsPrice.ToString()));
            }

            IABMgr.Instance.InitComplete();
        }

        public override void BillingStart(int _itemID, string _payload)
        {
            IABMgr.Instance.BuyResult(null);
        }

        public override void BillingResult(string _msg)
        {
        }

        public override void BillingError(string _msg)
        {
        }

        public override string GetItemID(int _itemID)
        {
            // The table id doubles as the product id, matching the keys Init stores prices under.
            return _itemID.ToString();
        }
    }
}
