/*
 * Coordinates in-app purchases between the shop UI, a platform billing backend and the game
 * server. Awake publishes the instance and creates the backend from the Android prefab; the
 * backend reports back through SetItemPrice, InitComplete, BuyResult and BuyError. A purchase
 * starts in BuyItem, which stores the shop type, item id and success callback in fields that
 * BuyResult reads later, so a second BuyItem before the first finishes overwrites them. Cash
 * receipts the server rejects are saved to encrypted prefs, and CheckBuyRecord resends each one
 * and keeps only those that fail again.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using System.Collections.Generic;
using Boomlagoon.JSON;
using System;
using UISystem;

namespace Revolt3
{
    public class IABMgr : MonoBehaviour
    {
        public static IABMgr Instance;

        [SerializeField]
        GameObject objIAB_Editor_;
        [SerializeField]
        GameObject objIAB_Aos_;
        [SerializeField]
        GameObject objIAB_Ios_;

        /// <summary>
        /// Set only by InitComplete, after the backend has delivered prices; nothing in this class
        /// sets it back to false.
        /// </summary>
        [NonSerialized]
        public bool Initialized_;

        /// <summary>
        /// Keyed by the backend's product id string, not by the table id, so GetItemPrice maps
        /// through the backend first.
        /// </summary>
        Dictionary<string, string> itemPrice_;
        IAB_Base plugin_;

        /// <summary>
        /// Makes Init run the backend's Init at most once, even when the first call found no
        /// backend.
        /// </summary>
        bool inited_;
        DelegateDefault callback_;
        MyData.Data.eShopType buyShopType_;
        int itemID_;

        void Awake()
        {
            Instance = this;

            itemPrice_ = new Dictionary<string, string>();
            Initialized_ = false;

            Transform _t = Instantiate(objIAB_Aos_).transform;
            // Parenting under the manager ties the backend's lifetime to this object.
            _t.parent = transform;
            plugin_ = _t.GetComponent<IAB_Aos>();
        }

        void OnDestroy()
        {
            Instance = null;
        }

        void Log(string _log)
        {
            Debug.Log(Values.MakeString("IAPMgr : ", _log));
        }

        public void Init()
        {
            if (inited_)
                return;

            inited_ = true;
            Log("Init -> Call InitIAB");
            if (plugin_ != null)
            {
                plugin_.Init();
            }
            else
            {
                Debug.LogError("plugin_ is null!!");
            }
        }

        public void InitComplete()
        {
            Initialized_ = true;
            Log("Init Complete");
        }

        public void CheckBuyRecord()
        {
            StartCoroutine(CorCheckBuyRecord());
        }

        /// <summary>
        /// Resends the saved receipts one at a time, waiting frame by frame until the server
        /// answers before moving on. Because of that wait, i still refers to the current record
        /// when the callback reads it. Records whose resend fails are collected and written back in
        /// place of the stored list; e.g. three saved records with one failure leave one.
        /// </summary>
        IEnumerator CorCheckBuyRecord()
        {
            var _record = EncryptedPlayerPrefs.Instance.LoadBuyRecord();
            if (_record == null || _record.Length < 1)
                yield break;

            var _newRecord = new JSONArray();

            for (int i = 0; i < _record.Length; ++i)
            {
                // shoptype holds the enum name written by SaveBuyError, and Enum.Parse throws if
                // that name no longer exists.
                var _shopType = (MyData.Data.eShopType)Enum.Parse(typeof(MyData.Data.eShopType), _record[i].Obj.GetString("shoptype"));
                var _id = (int)_record[i].Obj.GetNumber("id");

                // Rebuilds the receipt with the OrderId and Token keys that SaveBuyError read,
                // because the saved record uses lower-case names.
                var _tokenJson = new JSONObject();
                if (_record[i].Obj.ContainsKey("orderID"))
                {
                    _tokenJson.Add("OrderId", _record[i].Obj.GetString("orderID"));
                }
                if (_record[i].Obj.ContainsKey("token"))
                {
                    _tokenJson.Add("Token", _record[i].Obj.GetString("token"));
                }

                Log(Values.MakeString("CheckBuyRecord : ", _id.ToString()));

                bool _wait = false;
                NetworkManager.Instance.ShopBuy(_shopType, _id, _tokenJson.ToString(), (int _err) =>
                {
                    if (_err != 0)
                    {
                        _newRecord.Add(_record[i].Obj);
                    }
                    _wait = true;
                });

                while (!_wait)
                    yield return new WaitForEndOfFrame();
            }

            Log(Values.MakeString("CheckBuyRecord Finish : ", _newRecord.Length.ToString()));
            EncryptedPlayerPrefs.Instance.SaveBuyRecord(_newRecord);
        }

        /// <summary>
        /// Appends a failed cash purchase to the saved list for CheckBuyRecord; a null receipt has
        /// nothing to resend and is dropped. The receipt must parse as a JSON object, and only its
        /// OrderId and Token fields are kept.
        /// </summary>
        public void SaveBuyError(MyData.Data.eShopType _shopType, int _id, string _token)
        {
            if (_token == null)
                return;

            var _record = EncryptedPlayerPrefs.Instance.LoadBuyRecord();
            if (_record == null)
                _record = new JSONArray();

            var _info = new JSONObject();
            _info.Add("shoptype", _shopType.ToString());
            _info.Add("id", _id);

            var _tokenJson = JSONObject.Parse(_token);
            if (_tokenJson.ContainsKey("OrderId")) _info.Add("orderID", _tokenJson.GetString("OrderId"));
            if (_tokenJson.ContainsKey("Token")) _info.Add("token", _tokenJson.GetString("Token"));

            _record.Add(_info);

            EncryptedPlayerPrefs.Instance.SaveBuyRecord(_record);
        }

        public void BuyItem(MyData.Data.eShopType _shopType, MyData.Data.eCostType _costType, int _itemID, DelegateDefault _callback)
        {
            // The pending purchase is stored before anything asynchronous starts, because
            // BuyResult reads these fields when the backend answers.
            buyShopType_ = _shopType;
            itemID_ = _itemID;
            callback_ = _callback;

            if (_costType == MyData.Data.eCostType.Cash)
            {
                NetworkManager.Instance.GetPayload((string _payload) =>
                {
                    if (plugin_ != null)
                    {
                        plugin_.BillingStart(_itemID, _payload);
                    }
                });
            }
            else
            {
                // Non-cash costs skip the store and are settled by the server directly with a null
                // receipt.
                BuyResult(null, _costType);
            }
        }

        public void BuyResult(string _resultMsg, MyData.Data.eCostType _costType = MyData.Data.eCostType.Cash)
        {
            GameManager.Instance.ShowLoading(false);

            NetworkManager.Instance.ShopBuy(buyShopType_, itemID_, _resultMsg, (int _err) =>
            {
                if (_err == 0)
                {
                    if (callback_ != null)
                        callback_();
                }
                else
                {
                    // Error 70012 is neither saved nor resent later; other failed cash purchases
                    // keep their receipt. The error popup is shown for every failure.
                    if (_err != 70012)
                    {
                        if (_costType == MyData.Data.eCostType.Cash)
                            SaveBuyError(buyShopType_, itemID_, _resultMsg);
                    }
                    UIManager.OpenErrorPopup((NetworkManager.HttpResult)_err, null);
                }
            });
        }

        public void BuyError()
        {
            GameManager.Instance.ShowLoading(false);

            string _title = GameManager.GetString(Constants.STR.UnableToPurchase);
            string _msg = GameManager.GetString(Constants.STR.UnableToPurchase_Msg_Gem);

            uMsgBox_Ok.Value _val = new uMsgBox_Ok.Value(_title, _msg, null);
            UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _val);
        }

        public void SetItemPrice(string _id, string _price)
        {
            if (itemPrice_.ContainsKey(_id))
            {
                itemPrice_[_id] = _price;
            }
            else
            {
                itemPrice_.Add(_id, _price);
            }
        }

        /// <summary>
        /// Returns null when no price is stored for the mapped id, e.g. before the inventory check
        /// completes.
        /// </summary>
        public string GetItemPrice(int _itemID)
        {
            string _id = plugin_.GetItemID(_itemID);
            if (itemPrice_.ContainsKey(_id))
            {
                return itemPrice_[_id];
            }

            return null;
        }
    }
}
