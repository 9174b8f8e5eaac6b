/*
 * Mode button for the WGP race: it starts locked and unlocks when the player's level reaches the
 * mode table's open level, or when the test flag is set. Unlocked, it counts down to the season
 * end and restarts the countdown each time it finishes; locked, it shows the required level. The
 * on and off objects double as the unlock state that click handling reads.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using UISystem;
using Revolt3.Mode;
using Boomlagoon.JSON;

namespace UISystem.SelectMode
{
    public class uWGPRace : MonoBehaviour
    {
        [SerializeField]
        GameObject objOn_;
        [SerializeField]
        GameObject objOff_;
        [SerializeField]
        Revolt3.UI.uTimer timer_;
        [SerializeField]
        UILabel openCondition;

        Revolt3.User.Data userData_;

		private bool TEST_UNLOCK_WGP = false;
        public void Init ()
        {
            userData_ = GameManager.Instance.UserData;

            SetActive ( false );
			RV3_ModeTable table = DataManager.GetRV3_ModeTable ( ( int )ePlayModeType.WGP );
            // 레벨 체크.
			if ( userData_.Level >= table.ModeOpenLevel || TEST_UNLOCK_WGP)
            {
                SetInfo ();
                // Re-running SetInfo on finish restarts the countdown against a fresh value from
                // GetSecUntilSeasonsEnd.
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

        public void OnClick_Mode ()
        {
            // objOn_ being active means the unlock check passed.
            if ( objOn_.activeSelf )
            {
                UIManager.Instance.OpenSubUI ( eSubUI.SU_POPUP_SELECT_WGP_RANK, null );
                return;
            }

            UIManager.OpenPopup( Constants.STR.Info, Constants.STR.Msg_NotOpenGP );
        }

        void ReceiveWGPInfo ( NetworkManager.HttpResult _err, JSONObject _json )
        {
            // On success the response is parsed into the shared WGP info before the mode sub-UI
            // opens, so that UI reads fresh data; any other result shows an error popup.
            if ( _err == NetworkManager.HttpResult.OK )
            {
                GPMgr.Instance.WGPInfo_.FromJsonObject ( _json );

                OpenSubUI ();

                return;
            }
            
            UIManager.OpenErrorPopup ( _err );
        }

        void OpenSubUI ()
        {
            UIManager.Instance.OpenSubUI ( eSubUI.SU_POPUP_MODE_WGP, null );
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

        void Update ()
        {
        }
    }
}
