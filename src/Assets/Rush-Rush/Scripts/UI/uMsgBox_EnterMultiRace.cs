using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using Revolt3.Mode;
using Revolt3.Library;
using MyData.Data;

namespace UISystem
{
	/// <summary>
	/// 레이스 시작 메시지박스
	/// </summary>
	public class uMsgBox_EnterMultiRace : SubUIBase
	{
		/// <summary>
		/// ui
		/// </summary>
		[SerializeField]
		UILabel labTitle;

		[SerializeField]
		UILabel labMsg;

		#region 값 관련

		/// <summary>
		/// Value
		/// </summary>
		public class Value : UIValueBase
		{
			/// <summary>
			/// true : 멀티 레이스 입장
			/// false : 매칭 취소
			/// </summary>
			public bool IsEnterMultiRace;

			/// <summary>
			/// True opens the entry countdown. False asks to confirm cancelling the match.
			/// </summary>
			public Value(bool _isEnterMultiRace)
			{
                IsEnterMultiRace = _isEnterMultiRace;
			}
		}

        #endregion

        #region 멀티 입장 관련

        float endTime;

		bool isEnterMultiRace;

		float updateTime;

		#endregion

		#region 기본 활성화 / 비활성화

		/// <summary>
		/// return uiType
		/// </summary>
		/// <returns></returns>
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_MSGBOX_ENTERMULTIRACE;
		}

		/// <summary>
		/// OnOpen
		/// </summary>
		public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
		{
			// 값
            Value _temp = (Value)_value;

			// multi 등록여부
			isEnterMultiRace = _temp.IsEnterMultiRace;

			// Entering starts a 30 second countdown that refreshes every half second. Cancelling
			// only shows a fixed message.
			if(isEnterMultiRace == true)
			{
				// 만료시간 체크
				endTime = Time.time + 30f;
				updateTime = Time.time + 0.5f;

				labTitle.text = Constants.STR.Title_Multi_EnterRace;
				// The initial 30 matches the 30 seconds added to endTime above.
				labMsg.text = string.Format(Constants.STR.Msg_Multi_EnterRace, 30);
			}
			else
			{
				labTitle.text = Constants.STR.Title_Multi_Matching_Cancel;
				labMsg.text = Constants.STR.Msg_Multi_Matching_Cancel;
			}

			return base.OnOpen (_value);
		}

        #endregion

        #region 기본기능

        /// <summary>
        /// OnUpdate
        /// </summary>
        void Update()
		{
			// 입장 전 이라면 추가 체크
			if (isEnterMultiRace && updateTime <= Time.time)
			{
				updateTime = Time.time + 0.5f;

				// The remaining time is truncated toward zero, so -0.5 s still reads 0. The box
				// closes only once it reads -1 or less, about a second after endTime.
				int _deltaTime = (int)(endTime - Time.time);
				labMsg.text = string.Format(Constants.STR.Msg_Multi_EnterRace, _deltaTime);

				// 만료시간 체크
				if(_deltaTime < 0)
				{
					// A timeout is handled as a No, which cancels matching.
					OnClick_No();
				}
			}				
		}

        #endregion

        #region UI 동작

		/// <summary>
		/// 클릭 : YES
		/// </summary>
		public void OnClick_Yes()
		{
			if (isEnterMultiRace == true)
			{
				// Yes on an entry box joins the room, while Yes on a cancel box confirms the
				// cancellation.
				Singleton<MultiMgr>.Instance.EnterRoom();
			}
			else
			{
				Singleton<MultiMgr>.Instance.MatchingCancel();
			}

			// Both choices close the box after MultiMgr has been told.
			OnBtnClose();
		}

		/// <summary>
		/// 클릭 : NO
		/// </summary>
		public void OnClick_No()
		{
			// 부정하면 등록 취소
			if (isEnterMultiRace == true)
			{
				Singleton<MultiMgr>.Instance.MatchingCancel();
			}

			OnBtnClose();
		}

        #endregion
    }
}
