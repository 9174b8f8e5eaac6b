using UnityEngine;
using System.Collections;
using Revolt3;
using Revolt3.Mode;


/*
 * 
 * 멀티 매칭중 top 메시지
 * 
 */
namespace Multi
{	
	/// <summary>
	/// 새 top 메시지 UI
	/// </summary>
	public class uTopMsg_WaitMultiMatching : MonoBehaviour
	{
        /*************************************************************
                                  UIObjects
        ************************************************************/
        public static uTopMsg_WaitMultiMatching Instance = null;

		/// <summary>
		/// 위치 Tweener
		/// </summary>
		[SerializeField]
		TweenPosition twPos;
		
		/// <summary>
		/// 메시지 라벨
		/// </summary>
		[SerializeField]
		UILabel labMsg;

		/// <summary>
		/// 취소 라벨
		/// </summary>
		[SerializeField]
		UILabel labCancel;
		
		/// <summary>
		/// 메시지 배경
		/// </summary>
		[SerializeField]
		GameObject goMsg;

		/// <summary>
		/// OK 버튼
		/// </summary>
		[SerializeField]
		GameObject goOk;
		
		/// <summary>
		/// 취소 버튼
		/// </summary>
		[SerializeField]
		GameObject goCancel;        

         /*************************************************************
                                값
        ************************************************************/
        /// <summary>
        /// 지속시간 (이 시점부터 몇초인지 체크하여 출력한다.)
        /// </summary>
        float durationTime;

        /// <summary>
        /// 업데이트 시간
        /// </summary>
        float updateTime;

        /// <summary>
		/// 메시지를 띄운 상태인지
		/// </summary>
		bool isOpen;

		/// <summary>
		/// OK 버튼을 표시하는 상태
		/// </summary>
		bool isOKBtn;

        #region 기본 활성화 / 비활성화

        /// <summary>
        /// Awake
        /// </summary>
        void Awake()
        {
            // The static Instance points to the most recently awakened object.
            Instance = this;
        }

        /// <summary>
        /// OnDestroy
        /// </summary>
        void OnDestroy()
        {
            // Cleared on destroy without checking whether Instance still refers to this object.
            Instance = null;
        }

        /// <summary>
        /// 메시지 열기
        /// </summary>
        /// <param name="_isOKBtn">OK 버튼 표시 여부</param>
        public void Open(bool _isOKBtn)
		{
			// 상태 열림
			isOpen = true;
			// 값 적용
			isOKBtn = _isOKBtn;
			// 지속시간 체크
			durationTime = Time.time;

			// OK 버튼
			if (_isOKBtn == true)
			{
				goOk.SetActive(true);
				goCancel.SetActive(false);
			}
			// 취소 상태에서도 OK 버튼 표시
			else
			{				
				goOk.SetActive(true);
				goCancel.SetActive(false);
			}

			// 배경 표시
			goMsg.SetActive(true);

			// 업데이트
			UpdateMsg();


			// Stop any running update loop before starting a new one, so reopening never runs two
			// loops. Stopping by name only works because the loop is also started by name.
			StopCoroutine("CorUpdateMsg");
			// 시간 업데이트 시작
            StartCoroutine("CorUpdateMsg");


			// Rewind the slide tween so every open plays from its start position.
			twPos.ResetToBeginning();

			// 열기
			twPos.PlayForward();
		}
        #endregion

        #region 기본기능

        /// <summary>
        ///  메시지 업데이트
        /// </summary>
        void UpdateMsg()
        {
            // 지속시간
            float _lastTime = Time.time - durationTime;

            // Elapsed seconds become minutes and seconds. For example, 125.7 s shows as 02:05.
            int _minute = (int)(_lastTime / 60);
            int _sec = (int)(_lastTime % 60);

            // 주기적으로 메시지 갱신
            labMsg.text = string.Format(Constants.STR.Msg_Multi_Matching, _minute.ToString("00"), _sec.ToString("00"));
            labCancel.text = Constants.STR.Cancel;
        }

        /// <summary>
        /// 시간 업데이트
        /// </summary>
        IEnumerator CorUpdateMsg()
        {
            // Refreshes the text ten times a second until Close clears isOpen. After that, the box
            // slides out.
            while (isOpen)
            {
                UpdateMsg();

                yield return new WaitForSeconds(0.1f);
            }

            // 닫기
            twPos.PlayReverse();

            // The background is hidden half a second after the reverse tween starts.
            yield return new WaitForSeconds(0.5f);

            goMsg.SetActive(false);
        }
        #endregion

        #region UI 동작

        /// <summary>
        ///  메시지 닫기
        /// </summary>
        public void Close()
		{
			// 상태 닫힘
			isOpen = false;

			// 취소 (OK를 표시하지 않았을때)
			if (isOKBtn == false)
			{
				// Close takes the handler that matches the button state chosen at Open.
				OnClick_Cancel();
			}
			// OK
			else
			{
				OnClick_OK();
			}
		}

		/// <summary>
		/// OK 클릭시
		/// </summary>
		public void OnClick_OK()
		{
			
		}

		/// <summary>
		/// 취소 클릭시
		/// </summary>
		public void OnClick_Cancel()
		{
        }


		#endregion
    }
}
