using UnityEngine;
using System.Collections.Generic;
using MyData.Data;
using Revolt3;
/*
 * 
 * uItemFriends
 * 
 * 
 */  
namespace UISystem
{
    namespace Friend
    {
	
		// Class
		public class uItem : MonoBehaviour
		{
			/// <summary>
			/// 유저 프로필정보
			/// </summary>
            [SerializeField]
			Revolt3.UI.uFriendName Info;
			
			/// <summary>
			/// 레벨
			/// </summary>
            [SerializeField]
			UILabel Level;
			
			/// <summary>
			/// BG
			/// </summary>
            [SerializeField]
			GameObject[] goBG = new GameObject[2];

			/// <summary>
			/// 버튼 타입
			/// </summary>
			[SerializeField]
			GameObject[] goBtn = new GameObject[3];			

			/// <summary>
			/// Tab
			/// </summary>
			eTAB Tab;

			/// <summary>
			/// 슬롯
			/// </summary>
			public int Slot;			

			/// <summary>
			/// 게임친구 숫자
			/// </summary>
			int GameFriendCount;

			/// <summary>
			/// 데이타
			/// </summary>
			Revolt3.User.Data.Friend Data;

			/// <summary>
			/// I Am FB Friend
			/// </summary>
			bool IsFBFriend
			{
				get { return Data.IsFBFriend; }
			}

			/// <summary>
			/// Set
			/// </summary>
			public void Set(eTAB _Tab, int _Slot)
			{
				Tab = _Tab;
				Slot = _Slot;
				gameObject.SetActive(true);			

				goBG[0].SetActive(true);
				goBG[1].SetActive(false);			

				for(int i = 0; i < goBtn.Length; i++)
				{
					// 현재 탭에 맞는 버튼 넣기
					if (i == (int)_Tab)
					{					
						goBtn[i].SetActive(true);										
					}
					// 아닌 버튼 숨기기
					else
					{
						goBtn[i].SetActive(false);						
					}
				}

				// 친구 탭
				if (Tab == eTAB.Friend)
				{					
					Data = Revolt3.GameManager.Instance.UserData.FriendList[_Slot];								

				}
				// 검색 탭
				else if(Tab == eTAB.Search)
				{					
					Data = Revolt3.GameManager.Instance.UserData.SearchFriendList[_Slot];
					
					// 이미 친구 신청을 했는지 체크
					for (int i = 0; i < Revolt3.GameManager.Instance.UserData.InviteFriendList.Count; ++i)
					{
						if (Revolt3.GameManager.Instance.UserData.InviteFriendList[i].id == Data.id)
						{
							MyUIButton AddButton = goBtn[(int)Tab].GetComponent<MyUIButton>();
							AddButton.isEnabled = false;
							break;
						}
					}
				}
				// 받은 요청 탭
				else
				{					
					Data = Revolt3.GameManager.Instance.UserData.WaitInvateFriendList[_Slot];
				}

				// Data
				if(Data!=null)
				{
					// Profile Name
					Info.Set(Data.DescInfo_.pic_url, Data.DescInfo_.country, Data.DescInfo_.nickname, Data.RemainTime);
					// Level
					Level.text = Data.Level.ToString("00");				
				}
			}

			/// <summary>
			/// Hide
			/// </summary>
			public void Hide()
			{
				gameObject.SetActive(false);
			}


            #region 받은 요청

			/// <summary>
			/// 수락 거부 (삭제)
			/// </summary>
			public void OnClick_CancelAccept()
            {             
				// 서버에 친구 신청 거부 요청하기
				Revolt3.NetworkManager.Instance.SendFriendInviteConfirm(Data.token, false, Callback_CancelAccept);
			}

			/// <summary>
			/// 수락 거부 응답 처리
			/// </summary>
			void Callback_CancelAccept(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
			{   
				Debug.Log("!!! Callback_CancelAccept = "+_err);

				if (_err == Revolt3.NetworkManager.HttpResult.SUCCESS)
                {
					// 신청 대기하고 있는 친구 리스트에서 해당 친구 삭제
					Revolt3.GameManager.Instance.UserData.WaitInvateFriendList.Remove(Data);

					// 초대 대기 상태변화가 있을 수 있으므로 uPopupFriend 탭 상태를 초기화 한다
					if (uPopupFriend.Ins != null)
					{
						uPopupFriend.Ins.OnResetTab();
					}
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
				}				
			}
			#endregion
                   

			#region 검색된 친구
			/// <summary>
			/// 수락하기
			/// </summary>
			public void OnClick_AcceptFriend()
            {            
				// 서버에 친구 신청 수락 요청하기
				Revolt3.NetworkManager.Instance.SendFriendInviteConfirm(Data.token, true, Callback_AcceptFriend);
			}

			/// <summary>
			/// 수락하기
			/// </summary>
			void Callback_AcceptFriend(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
			{   
				if (_err == Revolt3.NetworkManager.HttpResult.SUCCESS)
                {
					// 신청 대기하고 있는 친구 리스트에서 해당 친구 삭제
					Revolt3.GameManager.Instance.UserData.WaitInvateFriendList.Remove(Data);


					// 친구 리스트에 받은 친구 추가
					Revolt3.GameManager.Instance.UserData.FriendList.Add(Data);

					// 친구 상태변화가 있을 수 있으므로 uPopupFriend 탭 상태를 초기화 한다
					if (uPopupFriend.Ins != null)
					{
						uPopupFriend.Ins.OnResetTab();
					}
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
				}
			}

			/// <summary>
			/// 친구 삭제하기
			/// </summary>
			public void OnClick_DeletFriend()
            {
                // 페이스북 친구가 아니면 삭제 확인 팝업 띄우기
                if (IsFBFriend == false)
                {
                    uMsgBox_YesNo.Value Message = new uMsgBox_YesNo.Value(Constants.STR.Title_DeleteFriend, eCautionButtonType.YES_NO, Callback_PopupDeleteFriend);
                    Message.msg_ = Constants.STR.Desc_DeleteFriend;
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, Message);
                }
                else
                {
                    UIManager.OpenPopup(Constants.STR.Error, Constants.STR.NotDeleteFaceBookFriend, null);
                }
            }

			/// <summary>
			/// 친구 삭제하기 Yes 버튼 눌렀을때 콜백
			/// </summary>
			void Callback_PopupDeleteFriend()
            {
				// 서버에 친구 삭제 요청하기				
				Revolt3.NetworkManager.Instance.SendFriendDelete(Data.token, Callback_DeleteFriend);
			}

			/// <summary>
			/// 친구 삭제하기
			/// </summary>
			void Callback_DeleteFriend(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
			{
				if (_err == Revolt3.NetworkManager.HttpResult.SUCCESS)
                {
					// 친구 리스트에서 해당 친구 삭제
					Revolt3.GameManager.Instance.UserData.FriendList.Remove(Data);
					
					// 친구 상태변화가 있을 수 있으므로 uPopupFriend 탭 상태를 초기화 한다
					if (uPopupFriend.Ins != null)
					{
						uPopupFriend.Ins.OnResetTab();
					}
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
				}
			}

            #endregion


            #region 검색

			/// <summary>
			/// 검색 후 친구 신청
			/// </summary>
			public void OnClick_AddRequestFriend()
            {		
				// 이미 친구 인지 체크 (검색할때 3명 분의 정보만 오므로 아래 처럼 처리 해줌)
				for (int i = 0; i < Revolt3.GameManager.Instance.UserData.FriendList.Count; ++i)
				{
					if (Revolt3.GameManager.Instance.UserData.FriendList[i].id == Data.id)
					{
						UIManager.OpenPopup(Constants.STR.Error, Constants.STR.Desc_Already_Friend);
						return;
					}
				}

				// 이미 초대 중인지 체크 (검색할때 3명 분의 정보만 오므로 아래 처럼 처리 해줌)
				for (int i = 0; i < Revolt3.GameManager.Instance.UserData.InviteFriendList.Count; ++i)
				{
					if (Revolt3.GameManager.Instance.UserData.InviteFriendList[i].id == Data.id)
					{
						return;
					}
				}

				// 친구 초대
				Revolt3.NetworkManager.Instance.SendFriendInvite(Data.token, Callback_AddRequestFriend);
			}

			/// <summary>
			/// 친구 요청하고 받아오는 응답 처리
			/// </summary>
			void Callback_AddRequestFriend(Revolt3.NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
            {
                // 이미 초대 중인건 처리 했으므로 로직 처리 (SUCCESS or ERR_ALREADY_INVITE)
                if (_err == Revolt3.NetworkManager.HttpResult.SUCCESS || _err == Revolt3.NetworkManager.HttpResult.ERR_ALREADY_INVITE)
                {
                    // 검색된 친구 리스트에서 해당 친구 삭제 
                    Revolt3.GameManager.Instance.UserData.SearchFriendList.Remove(Data);

                    // 초대 대기 상태변화가 있을 수 있으므로 uPopupFriend 탭 상태를 초기화 한다
                    if (uPopupFriend.Ins != null)
                    {
                        uPopupFriend.Ins.OnResetTab();
                    }
                }
                else
                {
                    UIManager.OpenErrorPopup(_err);
                }
			}

            #endregion

			

			/// <summary>
			/// 선택 
			/// </summary>
			public void OnClick_Select()
			{
				goBG[0].SetActive(false);
				goBG[1].SetActive(true);
				
				// 슬롯 넘겨서 뭘 선택했는지 알림
				if(uPopupFriend.Ins!=null)
                {
					uPopupFriend.Ins.OnSelectedItem(Slot);
				}				
			}

			/// <summary>
			/// Set no Select
			/// </summary>
			public void NoneSelect()
			{
				goBG[0].SetActive(true);
				goBG[1].SetActive(false);
			}

		}

	}
}
