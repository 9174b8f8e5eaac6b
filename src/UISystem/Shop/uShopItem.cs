/*
 * One shop card. It shows either a coin card or a crystal card, a price as cash text or as a
 * crystal amount, sale badges and best/new markers, and it reports clicks with the index it was
 * given. The owning list calls Init first, because SetCrystalCard and OnClick_Item both use
 * index_. It then calls the card setter, SetPrice, SetSale, SetNewItem and SetBestItem.
 * SetBestItem positions its badge from the sale labels' widths and from saleType_, so it must
 * follow SetSale.
 */
using MyData.Data;
using Revolt3;
using static Revolt3.Constants;
using UnityEngine;

namespace UISystem.Shop
{
    public class uShopItem : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        UISprite bg_;
        [SerializeField]
        UISprite cardCrystal_;
        [SerializeField]
        UISprite cardCoin_;
        [SerializeField]
        UISprite cardIcon_;

        [SerializeField]
        UILabel labVipExp_;


        [SerializeField]
        uWidgetWithLabel wwlCoinValue_;
        [SerializeField]
        uWidgetWithLabel wwlGemValue_;


        [SerializeField]
        UILabel labPriceCash_;
        [SerializeField]
        uWidgetWithLabel wwlPriceCrystal_;


        [SerializeField]
        GameObject objEvent_;

        [SerializeField]
        UILabel labSaleValue_;
        [SerializeField]
        UILabel labMoreValue_;

        [SerializeField]
        GameObject objTotalSale_;

        [SerializeField]
        UILabel labTSaleValue_;
        [SerializeField]
        UILabel labTMoreValue_;

        [SerializeField]
        Transform moreValue_;

        [SerializeField]
        GameObject objBest_;
        [SerializeField]
        GameObject objNew_;
        #endregion

        /// <summary>
        /// Recorded only by the single-type SetSale; SetBestItem reads it to decide which label the
        /// best badge sits beside.
        /// </summary>
        eSaleType saleType_;

        #region MonoBehaviour

        void Awake()
        {
            // The sale and best badges stay hidden unless SetSale or SetBestItem turns this object
            // on.
            objEvent_.SetActive(false);
        }

        #endregion

        #region Event

        public void OnClick_Item()
        {
            // Invoking a delegate that Init never supplied throws a NullReferenceException.
            onClick_(index_);
        }

        #endregion

        #region Methods
        DelegateInt onClick_;
        int index_;
        int value_;

        public void Init(int _index, DelegateInt _onClick)
        {
            index_ = _index;
            onClick_ = _onClick;
        }

        public void SetCoinCard(int _value, eGoodsIcon _icon, eGoodsSubIcon _subIcon)
        {
            cardCoin_.cachedGameObject.SetActive(true);
            cardCrystal_.cachedGameObject.SetActive(false);

            // Sprite names are built from lowercased enum names, so the atlas needs matching
            // "card_" and "coin_" sprites.
            cardCoin_.spriteName = Values.MakeString("card_", _icon.ToString().ToLower());
            cardCoin_.MakePixelPerfect();

            cardIcon_.spriteName = Values.MakeString("coin_", _subIcon.ToString().ToLower());
            cardIcon_.MakePixelPerfect();

            value_ = _value;
            // Adds thousands separators; 12500 shows as " 12,500".
            wwlCoinValue_.text_ = string.Format(" {0:#,0}", _value);
        }

        public void SetCrystalCard(int _value, eGoodsSubIcon _icon)
        {
            cardCoin_.cachedGameObject.SetActive(false);
            cardCrystal_.cachedGameObject.SetActive(true);

            cardIcon_.spriteName = _icon.ToString().ToLower();
            cardIcon_.MakePixelPerfect();

            // Reads VIP points from the goods table for the gem list entry at index_, so Init must
            // run first and the card's index must match the user's gem list.
            RV3_ShopGoodsTable _table = DataManager.GetRV3_ShopGoodsTable(GameManager.Instance.UserData.shopGemList_[index_].id_);
            labVipExp_.text = string.Format(STR.GetVipExp, _table.VIPPoint);

            value_ = _value;
            wwlGemValue_.text_ = string.Format(" {0:#,0}", _value);
        }

        public void SetSale(eSaleType _type, float _value)
        {
            saleType_ = _type;

            // None only records the type and leaves the badge hidden.
            if (_type == eSaleType.None)
                return;

            objEvent_.SetActive(true);
            objTotalSale_.SetActive(false);
            if (_type == eSaleType.Discount)
            {
                labSaleValue_.cachedGameObject.SetActive(true);
                labSaleValue_.text = string.Format(STR.SaleMsg_Discount, _value);
            }
            else
            {
                // Every type other than Discount, More included, uses the "more" label.
                labMoreValue_.cachedGameObject.SetActive(true);
                labMoreValue_.text = string.Format(STR.SaleMsg_More, _value);
            }
        }

        /// <summary>
        /// Shows both rates in the total-sale layout and leaves saleType_ unchanged.
        /// </summary>
        public void SetSale(float _saleValue, float _moreValue)
        {
            objEvent_.SetActive(true);
            objTotalSale_.SetActive(true);

            labTSaleValue_.text = string.Format(Revolt3.Constants.STR.SaleMsg_Discount, _saleValue);
            labTMoreValue_.text = string.Format(Revolt3.Constants.STR.SaleMsg_More, _moreValue);

            // MakePixelPerfect resizes the labels to fit their text, so the width read below is
            // current.
            labTSaleValue_.MakePixelPerfect();
            labTMoreValue_.MakePixelPerfect();

            Vector3 _pos = moreValue_.localPosition;
            // Places the "more" group 10 units past the right edge of the sale label; a label at x
            // 20 with width 80 puts it at 110.
            _pos.x = labTSaleValue_.cachedTransform.localPosition.x + labTSaleValue_.width + 10;
            moreValue_.localPosition = _pos;
        }

        public void SetSelect(bool _select)
        {
            if (_select == true)
                bg_.spriteName = "carbox_gray";
            else
                bg_.spriteName = "background_box_yellow";
        }

        public void SetBestItem(bool _best)
        {
            objBest_.SetActive(_best);

            if (!_best)
                return;

            if (!objEvent_.activeSelf)
                objEvent_.SetActive(true);

            // When saleType_ is None, the badge moves only if the total-sale layout is showing,
            // placing it after the "more" label; otherwise it keeps its prefab position.
            if(saleType_ == eSaleType.None)
            {
                if (objTotalSale_.activeSelf)
                {
                    Vector3 _pos = labTMoreValue_.cachedTransform.localPosition;
                    _pos.x += moreValue_.localPosition.x + labTMoreValue_.width + 10;
                    objBest_.transform.localPosition = _pos;
                }
            }
            else if (saleType_ == eSaleType.Discount)
            {
                Vector3 _pos = labSaleValue_.cachedTransform.localPosition;
                // The badge goes 10 units past the visible sale label; a label at x 30 with width
                // 60 gives x 100.
                _pos.x += labSaleValue_.width + 10;
                objBest_.transform.localPosition = _pos;
            }
            else
            {
                Vector3 _pos = labMoreValue_.cachedTransform.localPosition;
                _pos.x += labMoreValue_.width + 10;
                objBest_.transform.localPosition = _pos;
            }
        }

        public void SetNewItem(bool _new)
        {
            objNew_.SetActive(_new);
        }

        /// <summary>
        /// Shows a crystal price and hides the cash label; the string overload does the opposite.
        /// </summary>
        public void SetPrice(float _value)
        {
            labPriceCash_.cachedGameObject.SetActive(false);
            wwlPriceCrystal_.SetActive(true);
            wwlPriceCrystal_.text_ = string.Format("  {0:#,0}", _value);
        }

        public void SetPrice(string _value)
        {
            labPriceCash_.cachedGameObject.SetActive(true);
            wwlPriceCrystal_.SetActive(false);
            labPriceCash_.text = _value;
        }

        public int GetValue()
        {
            return value_;
        }

        public Transform GetTransform()
        {
            return transform;
        }

        /// <summary>
        /// Drops the widget references; setters called after this throw on the null fields.
        /// </summary>
        public void Release()
        {
            bg_ = null;
            cardCrystal_ = null;
            cardCoin_ = null;
            cardIcon_ = null;

            wwlCoinValue_ = null;
            wwlGemValue_ = null;

            labPriceCash_ = null;
            wwlPriceCrystal_ = null;
            objEvent_ = null;
            labSaleValue_ = null;
            labMoreValue_ = null;

            objTotalSale_ = null;
            labTSaleValue_ = null;
            labTMoreValue_ = null;
            moreValue_ = null;

            objBest_ = null;
            objNew_ = null;
        }

        void OnDestroy()
        {
            Release();
        }

        #endregion
    }
}
