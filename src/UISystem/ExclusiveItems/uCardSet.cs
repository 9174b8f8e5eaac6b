/*
 * Shows the results of a drawing as cards and lets the player buy the same drawing again. Set
 * parses a JSON array of results. One result flips a single card; several results build or reuse a
 * row of cards in a coroutine, which flips them one after another and scrolls the row. Each card
 * reports the end of its tween back here, and once every card has finished, the again or confirm
 * button and the done button appear. Buying again sends a network request whose response re-enters
 * Set with the same drawing table.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UISystem.ExclusiveItems
{
    public class uCardSet : MonoBehaviour
    {
        [SerializeField] GameObject obj1_;
        [SerializeField] uCard card1_;

        [SerializeField] GameObject objBundle_;
        [SerializeField] UIPanel panelScroll_;
        [SerializeField] UIPanel panelArrow_;
        [SerializeField] UIScrollBar scrollBar_;
        [SerializeField] UIGrid grid_;
        [SerializeField] GameObject objPrefab_;
        [SerializeField] List<uCard> cardBundle_ = new List<uCard>();

        [SerializeField] GameObject objBtnDone_;
        [SerializeField] GameObject objTapMsg_;
        [SerializeField] GameObject objBtnAgain_;
        [SerializeField] GameObject objBtnConfirm_;
        [SerializeField] uWidgetWithLabel wwlAgainPrice_;
        [SerializeField] UISprite iconAgainAsset_;

        /// <summary>
        /// True from Set until TweenEnd shows the done button, which covers the whole card
        /// animation.
        /// </summary>
        public bool isPlayAni_
        {
            get
            {
                return !objBtnDone_.activeSelf;
            }
        }

        /// <summary>
        /// Set by OnClick_Buy1 and OnClick_Buy10, and read by SetAgain to choose the analytics
        /// label.
        /// </summary>
        bool isBundle = false;
        /// <summary>
        /// Chooses which button TweenEnd shows: confirm when true, buy-again when false.
        /// </summary>
        public bool gift_ = false;
        /// <summary>
        /// Counts bundle cards whose tween has ended; both Set overloads reset it to zero before
        /// any card is built.
        /// </summary>
        int tweenCount_;

        Boomlagoon.JSON.JSONArray result_;
        /// <summary>
        /// Only the table overload of Set assigns this; the buy-again methods and SetAgain read it.
        /// </summary>
        MyData.Data.RV3_DrawingTable drawingTable_;

        /// <summary>
        /// The again price uses the basic price for one result and the bundle price otherwise. For
        /// example, a length of 1 gives BaiscDrawingPrice and a length of 10 gives
        /// BundleDrawingPrice.
        /// </summary>
        public void Set(string _jsonString, MyData.Data.RV3_DrawingTable _drawingTable)
        {
            tweenCount_ = 0;
            scrollBar_.value = 0.0f;
            result_ = Boomlagoon.JSON.JSONArray.Parse(_jsonString);
            drawingTable_ = _drawingTable;

            SetItem(drawingTable_.DrawingType);

            if (result_.Length <= 1)
            {
                SetPrice(wwlAgainPrice_, iconAgainAsset_, drawingTable_.BasicDrawingPriceType, drawingTable_.BaiscDrawingPrice);
            }
            else
            {
                SetPrice(wwlAgainPrice_, iconAgainAsset_, drawingTable_.BundleDrawingPriceType, drawingTable_.BundleDrawingPrice);
            }

            // Only the tap message stays visible until the cards finish their tweens.
            gift_ = false;
            objTapMsg_.SetActive(true);
            objBtnAgain_.SetActive(false);
            objBtnConfirm_.SetActive(false);
            objBtnDone_.SetActive(false);
        }

        /// <summary>
        /// The gift overload shows no price and leaves drawingTable_ unchanged; gift_ = true makes
        /// TweenEnd show confirm.
        /// </summary>
        public void Set(string _jsonString, MyData.Data.eDrawingType _drawingType)
        {
            tweenCount_ = 0;
            scrollBar_.value = 0.0f;
            result_ = Boomlagoon.JSON.JSONArray.Parse(_jsonString);

            SetItem(_drawingType);

            gift_ = true;
            objTapMsg_.SetActive(true);
            objBtnAgain_.SetActive(false);
            objBtnConfirm_.SetActive(false);
            objBtnDone_.SetActive(false);
        }

        void SetItem(MyData.Data.eDrawingType _drawingType)
        {
            // This path reads element 0, so the array must hold at least one entry.
            if (result_.Length <= 1) // 이뽑한장만 체크.
            {
                obj1_.SetActive(true);
                objBundle_.SetActive(false);

                string itemType = result_[0].Obj.GetString("type");
                // The "type" string must exactly match an eRewardType name; otherwise Enum.Parse
                // throws.
                MyData.Data.eRewardType type = (MyData.Data.eRewardType)System.Enum.Parse(typeof(MyData.Data.eRewardType), itemType);
                int value = (int)result_[0].Obj.GetNumber("value");
                int index = (int)result_[0].Obj.GetNumber("id");
                card1_.VisibleBack();
                // TweenEnd is the callback here, so this single card's finish ends the animation
                // directly.
                card1_.Set(type, index, value, this.TweenEnd);
                card1_.SetCardType(_drawingType);
            }
            else
            {
                // Both containers stay hidden until CorMakeItem has filled the grid, so a partly
                // built row is never shown.
                objBundle_.SetActive(false);
                obj1_.SetActive(false);
                // Layers the panels above the enclosing panel. For example, a depth of 10 gives
                // the scroll panel 11 and the arrow panel 12.
                int panelDepth = GetComponentInParent<UIPanel>().depth;

                panelScroll_.depth = panelDepth + 1;
                panelArrow_.depth = panelDepth + 2;

                StartCoroutine(CorMakeItem(_drawingType));
            }
        }

        System.Collections.IEnumerator CorMakeItem(MyData.Data.eDrawingType _drawingType)
        {
            float cellSize = grid_.cellWidth;

            // Cell width is read first; creation starts only after the current frame ends.
            yield return new WaitForEndOfFrame();

            for (int i = 0; i < result_.Length; i++)
            {
                string itemType = result_[i].Obj.GetString("type");
                MyData.Data.eRewardType type = (MyData.Data.eRewardType)System.Enum.Parse(typeof(MyData.Data.eRewardType), itemType);
                int value = (int)result_[i].Obj.GetNumber("value");
                int index = (int)result_[i].Obj.GetNumber("id");

                // Cards from earlier calls are reused by index; a new prefab instance is made only
                // when the pool is too small.
                if (i < cardBundle_.Count)
                {
                    cardBundle_[i].gameObject.SetActive(true);
                    cardBundle_[i].VisibleBack();
                    cardBundle_[i].Set(type, index, value, this.TweenEnd_Bundle);
                    cardBundle_[i].SetCardType(_drawingType);
                }
                else
                {
                    Transform traItem = ((GameObject)Instantiate(objPrefab_)).transform;
                    traItem.parent = grid_.transform;
                    traItem.localScale = Values.vector3One_;
                    // Places each new card one cell apart. For example, with a cellWidth of 150,
                    // the card at i = 3 sits at x = 450.
                    traItem.localPosition = new Vector3(i * cellSize, 0.0f, 0.0f);
                    traItem.gameObject.SetActive(true);

                    uCard cardItem = traItem.GetComponent<uCard>();
                    cardItem.VisibleBack();
                    cardItem.Set(type, index, value, this.TweenEnd_Bundle);
                    cardItem.SetCardType(_drawingType);
                    cardBundle_.Add(cardItem);

                    // Only newly created cards wait a frame, so a first large build is spread over
                    // several frames.
                    yield return new WaitForEndOfFrame();
                }
            }

            // Hides pooled cards left over from a larger earlier result. For example, a pool of 10
            // with 5 results hides indices 5 to 9.
            for (int i = result_.Length; i < cardBundle_.Count; i++)
                cardBundle_[i].gameObject.SetActive(false);

            objBundle_.SetActive(true);

            yield return new WaitForEndOfFrame();

            scrollBar_.value = 0.0f;
            // Flips one card every 0.6 s. At the fifth card, the scroll coroutine starts and runs
            // alongside the flips.
            for (int i = 0; i < result_.Length; i++)
            {
                if (i == 4) StartCoroutine(CorItemScroll());
                yield return new WaitForSeconds(0.6f);
                cardBundle_[i].OnClick_Item();
            }
        }

        System.Collections.IEnumerator CorItemScroll()
        {
            // 50 steps of 0.02 move the bar from 0 to 1. Each step waits at least 0.015 s, so the
            // scroll takes at least 0.75 s.
            for (int i = 0; i < 50; i++)
            {
                scrollBar_.value += 0.02f;
                yield return new WaitForSeconds(0.015f);
            }
        }

        /// <summary>
        /// Only Coin and Gem change the icon and colour; other cost types keep both as they are.
        /// The "#,0" format adds group separators from the current culture, so 12000 becomes
        /// "12,000" under a culture that uses commas.
        /// </summary>
        public void SetPrice(uWidgetWithLabel _label, UISprite _icon, MyData.Data.eCostType _costType, int _value)
        {
            if (_costType == MyData.Data.eCostType.Coin)
            {
                _icon.spriteName = "icon_coins";
                _icon.MakePixelPerfect();
                _label.labLabel_.color = Values.assetCoinColor_;
            }
            else if (_costType == MyData.Data.eCostType.Gem)
            {
                _icon.spriteName = "icon_Dia";
                _icon.MakePixelPerfect();
                _label.labLabel_.color = Values.assetGemColor_;
            }
            _label.text_ = _value.ToString("#,0");
        }

        /// <summary>
        /// Repeats the size of the previous result: more than one card buys the bundle, otherwise a
        /// single draw.
        /// </summary>
        public void OnClick_BuyAgain()
        {
            if (result_.Length > 1)
            {
                OnClick_Buy10();
                return;
            }
            OnClick_Buy1();
        }

        void OnClick_Buy1()
        {
            isBundle = false;
            // The balance is checked on the client before the request; if it is too low, an error
            // popup opens and no request is sent.
            if (drawingTable_.BasicDrawingPriceType == MyData.Data.eCostType.Coin && drawingTable_.BaiscDrawingPrice > Revolt3.GameManager.Instance.UserData.Coin) // 코인이 부족함
                UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
            else if (drawingTable_.BasicDrawingPriceType == MyData.Data.eCostType.Gem && drawingTable_.BaiscDrawingPrice > Revolt3.GameManager.Instance.UserData.Gem) // 젬이 부족함
                UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
            else
                Revolt3.NetworkManager.Instance.GetExclusiveItem(drawingTable_, false, isBundle, SetAgain);
        }

        void OnClick_Buy10()
        {
            isBundle = true;
            // Marks the purchase as a bundle and compares BundleDrawingPrice against the balance
            // before requesting.
            if (drawingTable_.BasicDrawingPriceType == MyData.Data.eCostType.Coin && drawingTable_.BundleDrawingPrice > Revolt3.GameManager.Instance.UserData.Coin) // 코인이 부족함
                UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD, null);
            else if (drawingTable_.BasicDrawingPriceType == MyData.Data.eCostType.Gem && drawingTable_.BundleDrawingPrice > Revolt3.GameManager.Instance.UserData.Gem) // 젬이 부족함
                UIManager.OpenErrorPopup(Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM, null);
            else
                Revolt3.NetworkManager.Instance.GetExclusiveItem(drawingTable_, false, isBundle, SetAgain);
        }

        /// <summary>
        /// Network callback for a repeat purchase. It reports an analytics event and then redraws
        /// the view with the new result and the same table.
        /// </summary>
        void SetAgain(string _jsonString)
        {
            string act = string.Empty;
            switch (drawingTable_.DrawingType)
            {
                case MyData.Data.eDrawingType.Normal: act = Revolt3.Constants.Ananlytics.Action_Standard; break;
                case MyData.Data.eDrawingType.Premium: act = Revolt3.Constants.Ananlytics.Action_Premium; break;
                case MyData.Data.eDrawingType.VIP: act = Revolt3.Constants.Ananlytics.Action_Vip; break;
            }

            // Drawing types without a matching case leave act empty, so no event is sent.
            if (act.Length != 0)
            {
                AnalyticsManager.Instance.SendEvent(
                    Revolt3.Constants.Ananlytics.Category_ExclusiveItem, act,
                    isBundle ? Revolt3.Constants.Ananlytics.Label_Cost5 : Revolt3.Constants.Ananlytics.Label_Cost1,
                    Revolt3.Constants.Ananlytics.Value_Count);
            }
            Set(_jsonString, drawingTable_);
        }

        /// <summary>
        /// Showing objBtnDone_ also makes isPlayAni_ report false.
        /// </summary>
        void TweenEnd()
        {
            objTapMsg_.SetActive(false);
            if (gift_)
            {
                objBtnConfirm_.SetActive(true);
            }
            else
            {
                objBtnAgain_.SetActive(true);
            }
            objBtnDone_.SetActive(true);
        }

        /// <summary>
        /// Each bundle card calls this once. For example, with 10 results, the tenth call reaches
        /// the length and finishes the animation.
        /// </summary>
        void TweenEnd_Bundle()
        {
            tweenCount_++;
            if (tweenCount_ >= result_.Length)
            {
                TweenEnd();
            }
        }
    }
}
