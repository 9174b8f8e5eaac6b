/*
 * Represents a card that shows a draw reward. Set enables the button, fills the card through the
 * base Set, and stores a callback. A click selects the card, starts a 0.3-second rotation tween
 * that receives the stored callback, and then disables the button.
 */
namespace UISystem.ExclusiveItems
{
    public class uCard : Revolt3.UI.Card.Main
    {
        EventDelegate.Callback tweenCallback_;

        /// <summary>
        /// Always returns true.
        /// </summary>
        public bool Set(MyData.Data.eRewardType _Type, int _Index, int _Count, EventDelegate.Callback _callback, bool IsAni = true)
        {
            EnableBtn(true);

            Set(_Type, _Index, _Count);

            tweenCallback_ = _callback;
            return true;
        }

        /// <summary>
        /// 뽑기 타입에 맞는 카드 셋팅
        /// </summary>
        public void SetCardType(MyData.Data.eDrawingType _type)
        {
            // Drawing types are shifted down by one to get card types, and anything below zero
            // becomes 0, so drawing values 0 and 1 both give card type 0.
            int type = (int)_type - 1;

            if (type < 0)
                type = 0;

            Back.Set((Revolt3.UI.Card.eTYPE)type, Revolt3.UI.Card.BackBG.eSHADOW_TYPE.UI);
            Front.Set((Revolt3.UI.Card.eTYPE)type, Revolt3.UI.Card.BackBG.eSHADOW_TYPE.UI);
        }

        public void OnClick_Item()
        {
            OnClick_Select();
            StartTweenRotation(0.3f, true, tweenCallback_);

            // The button stays off until the next Set re-enables it.
            EnableBtn(false);
        }
    }
}
