/*
 * Google Play billing backend that forwards shop requests to an Android Java plugin and relays its
 * answers to IABMgr. Awake creates the plugin handle and starts billing, passing this GameObject's
 * name and the public key. Init sends the Android product ids from the shop table for an inventory
 * check, and OnInventoryCheckOk stores each returned price in IABMgr before marking it
 * initialised. Purchases go out through BillingStart and come back as BillingResult or
 * BillingError.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Revolt3
{
    public class IAB_Aos : IAB_Base
    {
        [SerializeField]
        string publicKey_;

        AndroidJavaClass plugin_;

        void Awake()
        {
            plugin_ = new AndroidJavaClass("com.dorsaren.revolt3.aosiab.PluginBilling");
            // This runs in Awake, so billingInit precedes any Init or purchase call made on the
            // instantiated object.
            plugin_.CallStatic("billingInit", gameObject.name, publicKey_);
        }

        public override void Init()
        {
            MyData.Data.RV3_ShopGoodsTable[] _tns = MyData.Data.DataManager.GetRV3_ShopGoodsTables();

            var _tns_id = new List<string>();
            for (int i = 0; i < _tns.Length; ++i)
            {
                // "0" marks a goods row with no Android product, and such rows are skipped;
                // GetItemID returns the same marker for unknown table ids.
                if(_tns[i].GoodsAndroidID.Equals("0"))
                    continue;

                _tns_id.Add(_tns[i].GoodsAndroidID);            
            }

            plugin_.CallStatic("billingInventoryCheck", _tns_id.ToArray());
        }

        public void OnInitBillingOK(string _msg)
        {
            Log("BillingInit " + _msg);
        }

        public override void BillingStart(int _itemID, string _payload)
        {
            var _id = GetItemID(_itemID);

            // The check comes before the plugin call, so an unmapped item shows the purchase error
            // box and never reaches the store.
            if (_id.Equals("0"))
            {
                Log("Buy item Error");
                IABMgr.Instance.BuyError();
                return;
            }

            plugin_.CallStatic("billingPurchaseConsume", _id, _payload);
        }
        
        public override void BillingResult(string _msg)
        {
            Log("BillingResult : " + _msg);
            // The raw plugin message is passed on as the receipt that IABMgr sends to the server.
            IABMgr.Instance.BuyResult(_msg, eCostType.Cash);
        }

        public override string GetItemID(int _itemID)
        {
            var _tns = MyData.Data.DataManager.GetRV3_ShopGoodsTable(_itemID);

            if (_tns == null)
                return "0";

            return _tns.GoodsAndroidID;
        }

        public override void BillingError(string _msg)
        {
            Log(Values.MakeString("BillingError -> ", _msg));
            IABMgr.Instance.BuyError();
        }

        public void OnInventoryCheckOk(string _ret)
        {
            Log(Values.MakeString("InventoryCheck ", _ret));

            // Expects an array of objects with string fields id and price, e.g.
            // [{"id":"gem_1","price":"$0.99"}] leads to SetItemPrice("gem_1","$0.99").
            var _json = JSONArray.Parse(_ret);
            for (int i = 0; i < _json.Length; ++i)
            {
                var _id = _json[i].Obj.GetString("id");
                var _price = _json[i].Obj.GetString("price");

                IABMgr.Instance.SetItemPrice(_id, _price);
            }

            // Called after the loop, so Initialized_ turns true only once every returned price is
            // stored.
            IABMgr.Instance.InitComplete();
        }

        public void AosLogMsg(string _msg)
        {
            var _val = new UISystem.uMsgBox_Ok.Value("Google IAB", _msg, null);
            UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _val);
        }

        public void Log(string _msg)
        {
            Debug.Log(Values.MakeString("IAB_Aos ", _msg));
        }
    }
}
