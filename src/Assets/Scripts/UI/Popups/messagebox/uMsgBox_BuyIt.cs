/*
 * Shows a purchase confirmation. The body text depends on what is being bought and the icon
 * depends on the currency. OnOpen reads everything from the Value. Yes closes the popup through
 * the UI manager and hands it the stored yes-callback. No goes through the normal close and passes
 * no purchase callback.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using Revolt3;

namespace UISystem
{
    public class uMsgBox_BuyIt : SubUIBase
    {
        [SerializeField] private UILabel
        labTitle_,
        labMsg_;

        [SerializeField] private uWidgetWithLabel wwlPrice_;
        [SerializeField] private UISprite icon_;

        [SerializeField] private UILabel
        labYes_,
        labNo_;

        private Value myValue_;

        #region Public SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_BUYIT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;

            // The title goes through the string lookup, while the button captions and message
            // bodies are used directly as constants.
            labTitle_.text = GameManager.GetString(Constants.STR.BuyIt);
            labYes_.text = Constants.STR.Confirm;
            labNo_.text = Constants.STR.Cancel;

            // 구매 대상 타입에 따라, 문자열이 다름
            if (myValue_.type_ == Value.eType.Coin)
            {
                labMsg_.text = Constants.STR.BuyIt_Msg_Coin;
            }
            else if (myValue_.type_ == Value.eType.Gem)
            {
                labMsg_.text = Constants.STR.BuyIt_Msg_Gem;
            }
            else if (myValue_.type_ == Value.eType.Car || myValue_.type_ == Value.eType.Item)
            {
                // Cars and items share one template that takes name_. The four-argument
                // constructor leaves name_ empty, so the name slot is filled with an empty string.
                labMsg_.text = string.Format(Constants.STR.BuyIt_Msg_Car, myValue_.name_);
            }
            else if (myValue_.type_ == Value.eType.Package)
            {
                labMsg_.text = (Constants.STR.Buyit_PackageItem);
            }

            // 아이콘 설정
            if (myValue_.costType_ == eCostType.Coin)
            {
                // Coin, Gem and BP each pick an icon sprite. Any other cost type hides the icon
                // object instead.
                icon_.spriteName = "icon-coin";
            }
            else if (myValue_.costType_ == eCostType.Gem)
            {
                icon_.spriteName = "icon-jem";
            }
            else if (myValue_.costType_ == eCostType.BP)
            {
                icon_.spriteName = "icon-bp";
            }
            else
            {
                icon_.cachedGameObject.SetActive(false);
            }

            // The price is shown exactly as the caller formatted it. It is a string and is never
            // parsed.
            wwlPrice_.text_ = myValue_.price_;
            return base.OnOpen(_value);
        }

        #endregion

        #region Private

        #endregion

        #region Public

        public void OnClick_Yes()
        {
            // The yes-callback is handed to CloseSubUI rather than called here, so the UI manager
            // decides when it runs relative to the close.
            UIManager.Instance.CloseSubUI(myValue_.onYesButton_);
        }

        public void OnClick_No()
        {
            OnBtnClose();
        }

        #endregion
		
		
        public class Value : UIValueBase
        {
            public enum eType
            {
                Gem,
                Coin,
                Car,
                Item,
                Package
            };

            public string price_;
            public Value.eType type_;
            public eCostType costType_;
            public DelegateDefault      onYesButton_     = null;
			public string               name_            = string.Empty;

            public Value(string _price, eCostType _costType, Value.eType _type, DelegateDefault _onYesButton)
            {
				price_      = _price;
                costType_   = _costType;
				type_       = _type;
				onYesButton_   = _onYesButton;
            }

			public Value(string _name, string _price, eCostType _costType, Value.eType _type, DelegateDefault _onYesButton)
			{
				name_      = _name;
				price_     = _price;
				costType_  = _costType;
				type_      = _type;
				onYesButton_   = _onYesButton;
			}
        }
    }
}
