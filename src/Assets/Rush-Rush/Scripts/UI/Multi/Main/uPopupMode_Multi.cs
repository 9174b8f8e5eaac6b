using UnityEngine;
using System.Collections;
using Revolt3;
using System.Collections.Generic;

using UISystem.Mode;
using UISystem.Mode.Campaign;
using Revolt3.Library;
using Revolt3.Mode;
using Multi;

namespace UISystem
{
    /* 
	 * 멀티 모드
	 */
    public class uPopupMode_Multi : SubUIBase
    {
        /// <summary>
        /// Track Info UI
        /// </summary>
        [SerializeField]
        uTrackInfo trackInfo;

        /// <summary>
        /// Race Type UI
        /// </summary>
        [SerializeField]
        uRaceType raceType;

        /// <summary>
        /// 레이스 시작 여부
        /// </summary>
        bool IsRaceStart_ = false;

        /// <summary>
        /// selected ticket type
        /// </summary>
        MyData.Data.eTicketType ticketType;

        #region UI

        /// <summary>
        /// UI
        /// </summary>
        [SerializeField]
        uRank[] RankList = new uRank[4];

        #endregion       
        

        #region 기본 활성화 / 비활성화

        /// <summary>
        /// return uiType
        /// </summary>
        /// <returns></returns>
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_MODE_MULTI;
        }

        /// <summary>
        /// OnOpen
        /// </summary>
        public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
        {
            // 상태 초기화
            IsRaceStart_ = false;
            
            // Clear the race start flag before the base open, so a reopened popup never starts in
            // the started state.
            return base.OnOpen(_value);
        }        
        #endregion

        #region UI 클릭

        public void OnClick_OpenRankingPage()
        {
        }



        public void OnClick_OpenFriendRace()
        {
            // 서버에 요청하고 화면 갱신후 열림
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MULTI_FRIEND_RACE, null);
        }

        /// <summary>
        /// 차량 고르기 창 열기
        /// </summary>
        public void OnClick_OpenCarSelect()
        {
            // 선택된 차량정보 같이 보냄  
            uPopupCargo_Mode.Value _userSelectCarValue = new uPopupCargo_Mode.Value(eGameMode.MULTIPLAY, null, Singleton<MultiMgr>.Instance.MatchStart);

            // The car select popup is told it serves multiplay and receives MultiMgr's MatchStart
            // along with it.
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_MODE, _userSelectCarValue);
        }
        #endregion
    }
}
