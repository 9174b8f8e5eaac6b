/*
 * Mode button for multiplayer, with the same lock, timer and on/off pattern as the other mode
 * buttons plus two extra gates. A negative open level hides the button entirely. A click on the
 * unlocked button first checks the server connection before asking the multiplayer manager to send
 * its info.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using UISystem;
using Revolt3.Mode;

namespace UISystem.SelectMode
{
    public class uMultiplayRace : MonoBehaviour
    {
        [SerializeField]
        GameObject  objOn_;
        [SerializeField]
        GameObject  objOff_;
        [SerializeField]
        Revolt3.UI.uTimer      timer_;
        [SerializeField]
        UILabel     openCondition;

        Revolt3.User.Data		userData_;

        public void Init ()
        {
            userData_ = GameManager.Instance.UserData;

            SetActive ( false );
            
            RV3_ModeTable		table = DataManager.GetRV3_ModeTable ( ( int )ePlayModeType.Multi );

            // A negative open level marks the mode as off, so the whole button is hidden and Init
            // stops.
            if ( table.ModeOpenLevel < 0 )
            {
                gameObject.SetActive ( false );
                return;
            }

            // 레벨 체크.
            if ( userData_.Level >= table.ModeOpenLevel )
            {
                SetInfo ();
                // Restarts the season countdown whenever the timer finishes.
                timer_.onFinished = SetInfo;
            }
            else if ( openCondition )
            {
                openCondition.text = string.Format ( Constants.STR.OpenConditionLevel, table.ModeOpenLevel );
            }
        }

        void SetInfo ()
        {
            // 레벨을 넘김.
            SetActive ( true );

            timer_.SetEndTime ( DateClass.GetSecUntilSeasonsEnd () );
        }

        public void SetActive ( bool _active )
        {
            if ( _active )
            {
				objOn_.SetActive(true);
				objOff_.SetActive(false);
            }
            else
            {
				objOn_.SetActive(false);
				objOff_.SetActive(true);
            }
        }

        public void OnClick_Mode ()
        {
            if ( objOn_.activeSelf )
            {
				// Without a server connection an OK message box is shown and no request is sent.
				if (!NetworkManager.Instance.connectServer_)
				{
					uMsgBox_Ok.Value    _value = new uMsgBox_Ok.Value( "Not Connect Server", null );
					UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, _value );
					return;
				}

                MultiMgr.Instance.SendInfo ();
                return;
            }

            UIManager.OpenPopup ( Constants.STR.Info, Constants.STR.Msg_NotOpenMulti );
        }
    }
}
