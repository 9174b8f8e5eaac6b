/*
 * Friend race popup for multiplayer. It only reports its sub-UI type and passes opening straight
 * on to the base class.
 */
using UnityEngine;
using System.Collections;
using Revolt3;
using System.Collections.Generic;

using UISystem.Mode.Campaign;
using Revolt3.Library;
using Multi;

namespace UISystem
{
    /* 
	 * 멀티 모드
	 */
    public class uPopupMulti_FriendRace : SubUIBase
    {
        #region 기본 활성화 / 비활성화

        /// <summary>
        /// return uiType
        /// </summary>
        /// <returns></returns>
        public override eSubUI GetUIType()
        {
            // The UI manager uses this type to match the popup with SU_POPUP_MULTI_FRIEND_RACE
            // requests.
            return eSubUI.SU_POPUP_MULTI_FRIEND_RACE;
        }

        /// <summary>
        /// OnOpen
        /// </summary>
        public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
        {            
            // Opening does no extra setup here; the base coroutine does all of it.
            return base.OnOpen(_value);
        }        
        #endregion
    }
}
