/*
 * Shows the cards from a draw. The draw arrives as a JSON string, and the display mode depends on
 * which Value constructor built it. A drawing table produces a normal result; a drawing type
 * produces a gift result with no table. OnOpen switches between the two title labels and passes
 * the JSON to cardSet_ together with either the type or the table. Escape during the card
 * animation cancels the exit menu instead of closing.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uPopupExclusiveItems_Result : SubUIBase
    {
        #region Value

        public class Value : UIValueBase
        {
            public MyData.Data.RV3_DrawingTable drawingTable_;
            public string jsonString_;
            /// <summary>
            /// Set only by the constructors: false for the table form and true for the drawing-type
            /// form.
            /// </summary>
            public bool gift_ = false;
            public MyData.Data.eDrawingType drawingType_ = MyData.Data.eDrawingType.None;

            /// <summary> ctor </summary>
            public Value(string _jsonString, MyData.Data.RV3_DrawingTable _drawingTable)
            {
                jsonString_ = _jsonString;
                drawingTable_ = _drawingTable;
                drawingType_ = MyData.Data.eDrawingType.None;
                gift_ = false;
            }

            /// <summary>
            /// Gift result: the table is null, so OnOpen must use the cardSet_ overload that takes
            /// the drawing type.
            /// </summary>
            public Value(string _jsonString, MyData.Data.eDrawingType _drawingType)
            {
                jsonString_ = _jsonString;
                drawingTable_ = null;
                drawingType_ = _drawingType;
                gift_ = true;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField] UILabel labTitle_ = null;
        [SerializeField] UILabel labTitleGift_ = null;
        [SerializeField] UISystem.ExclusiveItems.uCardSet cardSet_ = null;
        
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.
        
        #endregion;

        #region public function
        private Value myValue_ = null;

        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT; }
        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;
            if (myValue_.gift_)
            {
                labTitle_.cachedGameObject.SetActive(false);
                labTitleGift_.cachedGameObject.SetActive(true);
                if (myValue_.drawingType_ == MyData.Data.eDrawingType.Normal)
                {
                    // string.Format inserts the gacha type name into the Gacha_GiftCard template.
                    labTitleGift_.text = string.Format(Revolt3.Constants.STR.Gacha_GiftCard, Revolt3.Constants.STR.GachaType_Standard);
                }
                else if (myValue_.drawingType_ == MyData.Data.eDrawingType.Premium)
                {
                    labTitleGift_.text = string.Format(Revolt3.Constants.STR.Gacha_GiftCard, Revolt3.Constants.STR.GachaType_Premium);
                }
                else 
                {
                    labTitleGift_.text = string.Format(Revolt3.Constants.STR.Gacha_GiftCard, Revolt3.Constants.STR.GachaType_Vip);
                }
                cardSet_.Set(myValue_.jsonString_, myValue_.drawingType_);
            }
            else
            {
                labTitle_.cachedGameObject.SetActive(true);
                labTitleGift_.cachedGameObject.SetActive(false);
                cardSet_.Set(myValue_.jsonString_, myValue_.drawingTable_);
            }

            return base.OnOpen(_value);
        }
        /// <summary>
        /// SubUI가 Open했을시 숨겨야할 Parent UI가 있는지. True면 숨김.
        /// </summary>
        public override bool IsHideParentUI() { return true; }

        public override void OnKeyEscape()
        {
            // While the cards are still animating, escape goes to the exit menu's cancel rather
            // than closing the popup.
            if(cardSet_.isPlayAni_)
            {
                uExitMenu.Instance.Event_CancelBtn();
            }
            else
            {
                OnBtnClose();
            }
        }
        #endregion;
    }
}
