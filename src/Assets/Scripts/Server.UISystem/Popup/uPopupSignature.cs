/*
 * Signature popup that picks the card background sprite from the card type in its Value and
 * prefills the name input with the player's nickname. SetButton enables the button only while the
 * name label holds text.
 */
using Revolt3;
using System.Collections;
using UISystem;
using UnityEngine;

namespace UISystem
{
    public class uPopupSignature : SubUIBase
    {
        public class Value : UIValueBase
        {
            public enum eCardType { Gold,Silver,White};
            public eCardType type_;
            public Value(eCardType _type) { type_ = _type; }
        }

        [SerializeField]    private GameObject objCardCoin_ = null;
        [SerializeField]    private UISprite cardBg_ = null;
        [SerializeField]    private UILabel labBtn_ = null;

        [SerializeField]    private UIInput inputName_ = null;
        [SerializeField]    private Btn_NGUIEvent btn_ = null;
        [SerializeField]    private UILabel labNameBox_ = null;

        private Value myValue_ = null;
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SIGNATURE; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;
            // Gold is the fallback for any type other than White or Silver.
            if(myValue_.type_ == Value.eCardType.White)
                cardBg_.spriteName = "card_back_white";
            else if(myValue_.type_ == Value.eCardType.Silver)
                cardBg_.spriteName = "card_back_silver";
            else
                cardBg_.spriteName = "card_back_gold";

            inputName_.value = GameManager.Instance.UserData.Nickname;

            return base.OnOpen(_value);
        }
        public void SetButton()
        {
            // Checks the text of labNameBox_, not inputName_.value; an empty label disables the
            // button.
            if (labNameBox_.text.Length > 0){
                btn_.BtnActive(true);
            }else{
                btn_.BtnActive(false);
            }
        }
    }
}
