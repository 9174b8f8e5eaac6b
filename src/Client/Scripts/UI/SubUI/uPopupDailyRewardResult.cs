/*
 * Shows one attendance reward and a localized message naming it and its amount. OnOpen draws the
 * reward item in OFF state with VIP level 0, then fills GetDailyRewardDesc with a name and an
 * amount. Coin and Gem use fixed name keys. Any other type looks up the item table by Index_ and
 * uses that item's MaterialName. Finally the background sprite takes the reward box's colour.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uPopupDailyRewardResult : SubUIBase
    {
        #region Value
        public class Value : UIValueBase
        {
            public MyData.Data.eAttendanceRewardType itemType_;
            /// <summary>
            /// Item table key. It is read only for reward types other than Coin and Gem.
            /// </summary>
            public int Index_;
            public int value_;

            public Value(MyData.Data.eAttendanceRewardType _itemType, int _Index, int _value)
            {
                itemType_ = _itemType;
                Index_ = _Index;
                value_ = _value;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField]
        private UISystem.DailyRewards.uDailyRewardItem rewardItem_ = null;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.
        [SerializeField]
        private UISprite rewardBox_ = null;
        [SerializeField]
        private UISprite rewardBoxBg_ = null;
        [SerializeField]
        private UILabel msg_ = null;

        private Value value_ = null;
        #endregion;

        #region private, protected function.

        #endregion;

        #region public function


        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_DAILYREWARD_RESULT; }

        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = (Value)_value;

            rewardItem_.Init(UISystem.DailyRewards.uDailyRewardItem.eSTATE.OFF, value_.itemType_, value_.Index_, value_.value_, 0);

            if (value_.itemType_ == MyData.Data.eAttendanceRewardType.Coin)
            {
                // "N0" formats with group separators and no decimals using the current culture, so
                // 1500 becomes "1,500".
                msg_.text = string.Format(Revolt3.GameManager.GetString(Revolt3.Constants.STR.GetDailyRewardDesc),
                Revolt3.GameManager.GetString(Revolt3.Constants.STR.Coin),
                value_.value_.ToString("N0"));
            }
            else if (value_.itemType_ == MyData.Data.eAttendanceRewardType.Gem)
            {
                msg_.text = string.Format(Revolt3.GameManager.GetString(Revolt3.Constants.STR.GetDailyRewardDesc),
                Revolt3.GameManager.GetString(Revolt3.Constants.STR.Gem),
                value_.value_.ToString("N0"));
            }
            else
            {
                // The item table lookup depends on Index_ matching an item row.
                MyData.Data.RV3_ItemTable itemTable = MyData.Data.DataManager.GetRV3_ItemTable(value_.Index_);
                msg_.text = string.Format(Revolt3.GameManager.GetString(Revolt3.Constants.STR.GetDailyRewardDesc),
                Revolt3.GameManager.GetString(itemTable.MaterialName),
                value_.value_.ToString("N0"));
            }

            // The background copies the box colour as it is at open time. Later changes to the box
            // colour are not copied.
            rewardBoxBg_.color = rewardBox_.color;

            return base.OnOpen(_value);
        }
        #endregion;
    }
}
