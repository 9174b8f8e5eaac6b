/*
 * Loads the control settings from PlayerPrefs into a ControlInfo and decides whether acceleration
 * is automatic. RoadData must run first; before that, Control holds struct defaults. It assigns
 * through ControlInfo's setters, so loading writes every value, defaults included, back to
 * PlayerPrefs.
 */
using UnityEngine;

namespace Revolt3.User
{
    [System.Serializable]
    public class OptionInfo
    {
        /// <summary>
        /// A field of struct type, so Control.Type = ... changes this field in place rather than a
        /// copy.
        /// </summary>
        public ControlInfo Control;

        public OptionInfo()
        {

        }

        public void RoadData()
        {
            if(PlayerPrefs.HasKey(Constants.PlayerPrefs.Control_Type))
            {
                // The stored integer is cast without a range check, so a value outside TYPE's
                // entries is kept as is.
                Control.Type = (ControlInfo.TYPE)PlayerPrefs.GetInt(Constants.PlayerPrefs.Control_Type);
            }
            else
            {
                // With no saved scheme, ButtonA is used, and the setter saves it.
                Control.Type = ControlInfo.TYPE.ButtonA;
            }

            if(PlayerPrefs.HasKey(Constants.PlayerPrefs.Control_IsAccHold))
            {
                // Only a stored 1 counts as true. A missing key gives true for both this toggle
                // and IsAssistance.
                if(PlayerPrefs.GetInt(Constants.PlayerPrefs.Control_IsAccHold) == 1)
                {
                    Control.IsAccHold = true;
                }
                else
                {
                    Control.IsAccHold = false;
                }
            }
            else
            {
                Control.IsAccHold = true;
            }

            if(PlayerPrefs.HasKey(Constants.PlayerPrefs.Control_IsAssistance))
            {
                if(PlayerPrefs.GetInt(Constants.PlayerPrefs.Control_IsAssistance) == 1)
                {
                    Control.IsAssistance = true;
                }
                else
                {
                    Control.IsAssistance = false;
                }
            }
            else
            {
                Control.IsAssistance = true;
            }
        }

        public bool IsAccHold
        {
            get { return Control.IsAccHold; }
        }

        /// <summary>
        /// True for ButtonA, ButtonD, TiltB and Sliding whatever the hold setting is; other schemes
        /// follow IsAccHold. For example, Wheel with IsAccHold false gives false.
        /// </summary>
        public bool IsAutoAcc
        {
            get 
            { 
                if(Control.Type == ControlInfo.TYPE.ButtonA
                    || Control.Type == ControlInfo.TYPE.ButtonD
                    || Control.Type == ControlInfo.TYPE.TiltB
                    || Control.Type == ControlInfo.TYPE.Sliding)
                {
                    return true;
                }

                return Control.IsAccHold; 
            }
        }
    }
}
