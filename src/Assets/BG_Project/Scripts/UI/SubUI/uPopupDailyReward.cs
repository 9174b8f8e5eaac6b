/*
 * Shows the attendance reward grid for the current streak day and highlights today's slot. Two
 * seconds later it opens the reward result popup, using the reward stored in the user's attendance
 * data. OnOpen stores the passed Value and clears openEventComplete_. OpenResult sets the flag
 * once it has requested the result popup. OnClick_Close ignores clicks until that happens, while
 * the escape key always closes and passes OnFinish_ to the close call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UISystem
{
    public class uPopupDailyReward : SubUIBase
    {
        #region Value
        public class Value : UIValueBase
        {
            /// <summary>
            /// One-based attendance day count. OnOpen turns it into a 0-based slot inside a 30-day
            /// cycle.
            /// </summary>
            public int key_;    //출석일수.
            public DelegateDefault OnFinish_;

            public Value(int _key, DelegateDefault _onFinish)
            {
                key_ = _key;
                OnFinish_ = _onFinish;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField]
        private UILabel label_CheckNum = null; //체크박스.

        public List<UISystem.DailyRewards.uDailyRewardItem> rewardItems_;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.
        private Value value_ = null;
        /// <summary>
        /// Stays false from OnOpen until OpenResult runs. It gates OnClick_Close and decides
        /// whether escape cancels the exit menu first.
        /// </summary>
        private bool openEventComplete_ = false;
        #endregion;

        #region private, protected function.

        #endregion;

        #region public function


        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_DAILYREWARD; }

        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            value_ = (Value)_value;
            openEventComplete_ = false;
            // key_ is one-based, so subtracting 1 and taking the value mod 30 wraps the streak
            // onto 30 slots. For example, key_ 5 gives count 4 and the label shows "5". key_ 31
            // gives invenIndex 30, count 0 and the label shows "1".
            int invenIndex = value_.key_ - 1;
            int count = invenIndex % 30;
            label_CheckNum.text = (count + 1).ToString();

            var attendences = MyData.Data.DataManager.GetRV3_AttendanceTables();
            // The attendance table is indexed by the item position i, so it needs at least
            // rewardItems_.Count rows.
            for (int i = 0; i < rewardItems_.Count; i++)
            {
                // A row whose ID is greater than count is shown OFF, otherwise ON. With count 4, a
                // row with ID 5 is OFF and a row with ID 4 is ON.
                if(count < attendences[i].ID)
                {
                    rewardItems_[i].Init(UISystem.DailyRewards.uDailyRewardItem.eSTATE.OFF, attendences[i].RewardType, attendences[i].RewardIndex, (int)attendences[i].RewardValue, attendences[i].VIPDoubleLevel);
                }
                else
                {
                    rewardItems_[i].Init(UISystem.DailyRewards.uDailyRewardItem.eSTATE.ON, attendences[i].RewardType, attendences[i].RewardIndex, (int)attendences[i].RewardValue, attendences[i].VIPDoubleLevel);
                }
            }

            // Overrides the ON/OFF state of today's slot with SELECT. count can reach 29, so up to
            // 30 reward items are needed.
            rewardItems_[count].SetState(UISystem.DailyRewards.uDailyRewardItem.eSTATE.SELECT);

            // Unity's Invoke looks the method up by name, so this string must match OpenResult
            // exactly. The delay is 2 seconds.
            Invoke("OpenResult", 2f);
            return base.OnOpen(_value);
        }

        void OpenResult()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYREWARD_RESULT, new uPopupDailyRewardResult.Value(
                Revolt3.GameManager.Instance.UserData.AttendenceInfo_.rewordType, Revolt3.GameManager.Instance.UserData.AttendenceInfo_.rewardIndex,
                    Revolt3.GameManager.Instance.UserData.AttendenceInfo_.rewardValue));

            openEventComplete_ = true;
        }

        public void OnClick_Close()
        {
            if (openEventComplete_ == false)
                return;

            UIManager.Instance.CloseSubUI(value_.OnFinish_, 1);
        }


        public override void OnKeyEscape()
        {
            // If escape arrives before the result popup has been requested, the exit menu's cancel
            // is triggered first. The popup then closes in either case.
            if(false == openEventComplete_)
            {
                uExitMenu.Instance.Event_CancelBtn();
            }

            UIManager.Instance.CloseSubUI(value_.OnFinish_, 1);
        }

        #endregion;
    }
}
