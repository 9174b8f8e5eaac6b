/*
 * Terms agreement panel, used during login or for viewing only. Start fills the two description
 * lists, schedules the collider resize after a short delay, and stacks its panels above the parent
 * panel. In agreement mode the player toggles two check marks, and OK closes the popup and moves
 * on to the SNS login popup only when both are checked; in view mode OK just closes it. Cancel
 * asks for confirmation before quitting the application.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Login
{
	public class uAgreement : MonoBehaviour
	{
		//****************************************************
		//field
		bool policyViewMode_ = false;

		[SerializeField] GameObject objBtnAgree_;
		[SerializeField] GameObject objBtnCollect_;
        [SerializeField] GameObject objBtnCancel_;

        [SerializeField] UIPanel[] Panel_List = new UIPanel[2];

        [SerializeField] UIPanel[] Panel_TopArrow = new UIPanel[2];
        [SerializeField] UIPanel[] Panel_BottomArrow = new UIPanel[2];

        [SerializeField] private UILabel[] Label_Desc1 = new UILabel[20];
		[SerializeField] private UILabel[] Label_Desc2 = new UILabel[20];
        [SerializeField] private GameObject[] goCheck = new GameObject[2];

        //field
        //****************************************************

        void Start()
		{
            for (int i = 0; i < 20; i++)
            {
                Label_Desc1[i].text = Revolt3.Constants.STR.GetAgreeDesc(i);
            }

			for (int i = 0; i < 20; i++)
			{
                Label_Desc2[i].text = Revolt3.Constants.STR.GetCollectDesc(i);
            }

            // Invoke looks the method up by name, so renaming ResizeCollider without updating this
            // string stops the call.
            Invoke("ResizeCollider", 0.1f);

            // Base depth used when no parent panel is found.
            int tDepth = 201;
            UIPanel tPanel = GetComponentInParent<UIPanel>();

            if (tPanel != null)
            {
                tDepth = tPanel.depth + 1;
            }

            // With base depth d, the lists sit at d and d+1, the top arrows at d+2 and d+3, and
            // the bottom arrows at d+4 and d+5, so the arrows draw over both lists. Both check
            // marks also start cleared.
            for (int i = 0; i < 2; ++i)
            {
                goCheck[i].SetActive(false);
                Panel_List[i].depth = tDepth + i;
                Panel_TopArrow[i].depth = tDepth + i + 2;
                Panel_BottomArrow[i].depth = tDepth + i + 4;
            }
		}

		//****************************************************
		//function
		public void SetViewMode( bool _viewMode )
		{
			policyViewMode_ = _viewMode;

			objBtnAgree_.SetActive( !policyViewMode_ );
			objBtnCollect_.SetActive( !policyViewMode_ );
			objBtnCancel_.SetActive( !policyViewMode_ );
		}

		void ResizeCollider()
		{
			for( int i = 0; i < 20; i++ )
			{
				Label_Desc1[i].ResizeCollider();
			}

			for( int i = 0; i < 10; i++ )
			{
				Label_Desc2[i].ResizeCollider();
			}
		}

		public void OnClick_Agree()
		{
            goCheck[0].SetActive( !goCheck[0].activeSelf );
		}
		public void OnClick_Collect()
		{
            goCheck[1].SetActive( !goCheck[1].activeSelf );
		}

		public void OnClick_Cancel()
		{
            uMsgBox_YesNo.Value msgValue = new uMsgBox_YesNo.Value(string.Empty, eCautionButtonType.CONFIRM_CANCLE, Callback_Exit, null);
            msgValue.SetMsg(Revolt3.Constants.STR.Msg_ExitGame);
            UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, msgValue);
		}

        /// <summary>
        /// Yes callback of the exit confirmation box.
        /// </summary>
        public void Callback_Exit()
        {
            Application.Quit();
        }

        public void OnClick_OK()
        {
            if (policyViewMode_)
            {
                UIManager.Instance.CloseSubUI(1, null);
            }
            else
            {
                // Both check marks must be on; with either one missing, an error box is shown and
                // the popup stays open.
                if (goCheck[0].activeSelf == true && goCheck[1].activeSelf == true)
                {
                    //로그인씬으로 이동할땐 팝업을 한번에 모두 닫아줌
                    OpenSubUIValue subValue = new OpenSubUIValue(eSubUI.SU_POPUP_LOGIN_SNS, null);
                    // Passes the SNS login popup as the one to open as part of closing.
                    UIManager.Instance.CloseSubUI(1, subValue);
                }
                else
                {
                    uMsgBox_Ok.Value okValue = new uMsgBox_Ok.Value(Revolt3.Constants.STR.ErrorMsg_DoNotAgree);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, okValue);
                }
            }
        }

		//function
		//****************************************************
	}
}
