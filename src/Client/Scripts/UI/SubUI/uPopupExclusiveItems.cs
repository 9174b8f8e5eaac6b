/*
 * Exclusive item shop popup with standard, premium and VIP panels. Reset refreshes all three on
 * open and again on reopen, so returning from another popup redraws the current state. While it is
 * open the parent UI is hidden. Result is a plain holder for a reward's type, value and index.
 */
using System.Collections;
using Revolt3;
using UnityEngine;

namespace UISystem
{
    /// <summary> 전용템 팝업 창 </summary>
    public class uPopupExclusiveItems : SubUIBase
    {
        /// <summary>
        /// Fields start at their default values, because the empty constructor sets none of them.
        /// </summary>
        public class Result
        {
            public MyData.Data.eRewardType Type;
            public int Value;
            public int Index;

            public Result() { }
        }
        #region private variable.
        [SerializeField] UISystem.ExclusiveItems.uItemStandard itemStandard_ = null;
        [SerializeField] UISystem.ExclusiveItems.uItemPremium itemPremium_ = null;
        [SerializeField] UISystem.ExclusiveItems.uItemVip itemVip_ = null;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.

        #endregion;

        #region public function

        /// <summary> 현재 SubUI의 타입을 반환 </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_EXCLUSIVE_ITEMS; }
        /// <summary> SubUI가 Open했을시 호출 되는 함수 </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Reset();

            return base.OnOpen(_value);
        }

        public override IEnumerator OnReopen()
        {
            Reset();
            return base.OnReopen();
        }

        /// <summary> SubUI가 Open했을시 숨겨야할 Parent UI가 있는지. True면 숨김. </summary>
        public override bool IsHideParentUI() { return true; }



        /// <summary>
        /// Public, so the three panels can also be refreshed without reopening. They are refreshed
        /// in the order standard, premium, VIP.
        /// </summary>
        public void Reset()
        {
            itemStandard_.Set();
            itemPremium_.Set();
            itemVip_.Set();
        }
        #endregion;
    }
}
