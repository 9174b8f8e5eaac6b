/*
 * Mode button for the limited race, unlocked by the same level check against its mode table row.
 * Once unlocked it counts down to the next local midnight and, through onFinished, restarts for
 * the following day. Clicking opens race selection only while unlocked.
 */
using System;
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.SelectMode
{
    public class uLimitRace : MonoBehaviour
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

            // Starts locked so only a passing level check shows the on state.
            SetActive ( false );

            RV3_ModeTable		table = DataManager.GetRV3_ModeTable ( ( int )ePlayModeType.Limit );

            // 레벨 체크.
            if ( userData_.Level >= table.ModeOpenLevel )
            {
                SetInfo ();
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

            DateTime		today = DateClass.Now;
            DateTime		tomorrow = today.AddDays ( 1.0d );
            // Strips the time of day, leaving midnight at the start of tomorrow.
            tomorrow = new DateTime ( tomorrow.Year, tomorrow.Month, tomorrow.Day, 0, 0, 0 );
            // The difference is in DateTime ticks of 100 nanoseconds; at 22:30 it is 1.5 hours,
            // 5,400 seconds, or 54,000,000,000 ticks.
            long			time = tomorrow.Ticks - today.Ticks;

            timer_.SetEndTime ( time );
        }

        public void OnClick_Mode ()
        {
            if ( objOn_.activeSelf )
            {
                UIManager.Instance.OpenSubUI ( eSubUI.SU_POPUP_LIMIT_RACE_SELECT, null );
                return;
            }
            
            UIManager.OpenPopup ( Constants.STR.Info, Constants.STR.Msg_NotOpenLimit );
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
    }
}
