/*
 * Main shop popup containing a special, package, coin pack, coin and gem shop, shown as tabs whose
 * menu button and content object share an index. OnOpen binds the buttons and requests the goods
 * list from the server. Every reply starts CorInitShop, which waits until the purchase manager is
 * ready, initializes all five shops and opens the tab from Value, or tab 0. The static Instance,
 * set in Awake and cleared in OnDestroy, lets SetScrollArrow toggle the arrow from outside.
 */
using MyData.Data;
using Revolt3;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UISystem
{
    public class uPopupShop_Main : SubUIBase
    {
        [SerializeField]    private UIPanel panelArrow_ = null;
        [SerializeField]    private UIScrollBar scrollBar_ = null;
        [SerializeField]    private uTopMenuBase[] menu_ = null;
        [SerializeField]    private GameObject[] objMenu_ = null;
        [SerializeField]    private Shop.uSpecialShop specialShop_ = null;
        [SerializeField]    private Shop.uPackageShop packageShop_ = null;
        [SerializeField]    private Shop.uShopCoinPack coinPackShop_ = null;
        [SerializeField]    private Shop.uShopCoin coinShop_ = null;
        [SerializeField]    private Shop.uShopGem crystalShop_ = null;

        private Value myValue_ = null;

        public static uPopupShop_Main Instance = null;

        public class Value : UIValueBase
        {
            public eShopMainType openType_;
            public Value(eShopMainType _openType) { openType_ = _openType; }
        }
        private void Awake() { Instance = this; }
        private void OnDestroy() { Instance = null; }
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SHOP_MAIN; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            panelArrow_.depth = GetComponentInParent<UIPanel>().depth + 2;

            // A null value leaves myValue_ null, so CorInitShop opens tab 0.
            myValue_ = (Value)_value;

            for (int i = 0; i < menu_.Length; i++)
            {
                menu_[i].Set(i, SetButton);
            }

            GetShopList(false);

            return base.OnOpen(_value);
        }

        public void GetShopList(bool _refresh)
        {
            GameManager.Instance.ShowLoading(true);
            NetworkManager.Instance.GetShopList_Goods(() =>
            {
                // _refresh is not read, so a refresh also reruns CorInitShop, initializing every
                // shop again and reselecting the opening tab.
                StartCoroutine(CorInitShop());
                scrollBar_.value = 0;
            });
        }

        private IEnumerator CorInitShop()
        {
            // Loading stays up during the wait for the purchase manager, which is checked once per
            // frame.
            GameManager.Instance.ShowLoading(true);

            while (!IABMgr.Instance.Initialized_)
            {
                yield return new WaitForEndOfFrame();
            }

            specialShop_.Init();
            packageShop_.Init();
            coinPackShop_.Init();
            coinShop_.Init();
            crystalShop_.Init();

            if (myValue_ != null)
                SetButton(myValue_.openType_);
            else
                SetButton(0);

            GameManager.Instance.ShowLoading(false);
        }

        /// <summary>
        /// Casts the enum straight to a tab index, so its order must match menu_ and objMenu_.
        /// </summary>
        public void SetButton(eShopMainType _type)
        { SetButton((int)_type); }

        private void SetButton(int _onButtonIndex)
        {
            // Tab 0 hides the scroll arrow; any other tab shows it.
            if (_onButtonIndex == 0)
                panelArrow_.cachedGameObject.SetActive(false);
            else
                panelArrow_.cachedGameObject.SetActive(true);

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

        public static void SetScrollArrow(bool _active)
        {
            // Does nothing when no popup is alive.
            if (Instance == null) return;
            Instance.panelArrow_.cachedGameObject.SetActive(_active);
        }
    }
}
