/*
 * Tabbed shop popup holding a BP shop and an aftermarket shop, each tab made of a menu button and
 * a content object at the same index. OnOpen binds the buttons, hides the content and asks the
 * server for the shop list. The reply runs CorInitShop, which waits for the purchase manager to be
 * ready, initializes both shops and opens the tab named by the stored Value, or tab 0. A refresh
 * call instead only resets the items of both shops. Instance points to the live popup between
 * Awake and OnDestroy.
 */
using MyData.Data;
using Revolt3;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UISystem
{
    public class uPopupShop_BPAM : SubUIBase
    {
        public class Value : UIValueBase
        {
            public eShopBPAMType openType_;
            public Value(eShopBPAMType _openType) { openType_ = _openType; }
        }

        [SerializeField]    private UIPanel panelArrow_ = null;
        [SerializeField]    private UIScrollBar scrollBar_ = null;
        [SerializeField]    private uTopMenuBase[] menu_ = null;
        [SerializeField]    private GameObject[] objMenu_ = null;
        [SerializeField]    private Shop.uShopBp bpShop_ = null;
        [SerializeField]    private Shop.uShopAftermarket afterShop_ = null;

        private Value myValue_ = null;
        public static uPopupShop_BPAM Instance = null;
        private void Awake() { Instance = this; }
        private void OnDestroy() { Instance = null; }
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_BPAM; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            panelArrow_.depth = GetComponentInParent<UIPanel>().depth + 2;
            // With a null value, the Value from an earlier open is kept, so that tab opens again.
            if (_value != null)
                myValue_ = (Value)_value;

            for (int i = 0; i < menu_.Length; i++)
            {
                menu_[i].Set(i, SetButton);
                objMenu_[i].SetActive(false);
            }

            GetShopList(false);

            return base.OnOpen(_value);
        }

        public void GetShopList(bool _refresh)
        {
            GameManager.Instance.ShowLoading(true);
            NetworkManager.Instance.GetShopList_BPAM(() =>
            {
                // The refresh path hides the loading indicator here; the initial path hides it at
                // the end of CorInitShop.
                if (_refresh)
                {
                    bpShop_.ResetItem();
                    afterShop_.ResetItem();
                    GameManager.Instance.ShowLoading(false);
                }
                else
                {
                    StartCoroutine(CorInitShop());
                }
                scrollBar_.value = 0;
            });
        }

        private IEnumerator CorInitShop()
        {
            GameManager.Instance.ShowLoading(true);

            while (!IABMgr.Instance.Initialized_)
            {
                yield return new WaitForEndOfFrame();
            }

            bpShop_.Init();
            afterShop_.Init();

            if (myValue_ != null)
                SetButton(myValue_.openType_);
            else
                SetButton(0);

            GameManager.Instance.ShowLoading(false);
        }

        private void SetButton(int _onButtonIndex)
        {
            // The scroll arrow is hidden only for tab 0.
            if (_onButtonIndex == 0)
                panelArrow_.cachedGameObject.SetActive(false);
            else
                panelArrow_.cachedGameObject.SetActive(true);

            // menu_ and objMenu_ are parallel arrays of equal length; an index outside them turns
            // every tab off.
            for (int i = 0; i < menu_.Length; i++)
            {
                if (i == _onButtonIndex)
                {
                    menu_[i].SetActive(true);
                    objMenu_[i].SetActive(true);
                    scrollBar_.value = 0;
                }
                else
                {
                    menu_[i].SetActive(false);
                    objMenu_[i].SetActive(false);
                }
            }
        }
        /// <summary>
        /// The enum value is used directly as the tab index, so its order must match menu_.
        /// </summary>
        public void SetButton(eShopBPAMType _type)
        { SetButton((int)_type); }

       

    }
}
