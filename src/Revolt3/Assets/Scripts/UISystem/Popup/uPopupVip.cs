/*
 * On open, gives selectVip_ a callback so that choosing a VIP level sends its index to
 * setVipValue_, which fills in the values for that level.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uPopupVip : SubUIBase
    {
        #region Variable
        [SerializeField]    VIP.uSelectVipLv        selectVip_;
        [SerializeField]    VIP.uSetVipValue        setVipValue_;    // 선택된 회원 설정 값

        #endregion
        #region Function

        // UI 타입
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_VIP; }

        // 열리기
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            selectVip_.Set(SelectVipInfo);
            return base.OnOpen(_value);
        }

        // 회원 선택 시
        void SelectVipInfo(int _index)
        {
            // The index is passed on unchanged, with no range check here.
            setVipValue_.Set(_index);
        }

        #endregion
    }
}
