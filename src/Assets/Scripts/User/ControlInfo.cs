/*
 * Holds the player's control scheme and two toggles, writing each one to PlayerPrefs as soon as
 * its setter runs. Because this is a struct, a copy's setters still write the shared PlayerPrefs
 * keys, but only that copy's fields change.
 */
using UnityEngine;

namespace Revolt3.User
{
    [System.Serializable]
    public struct ControlInfo
    {
        private TYPE type;
        private bool isAccHold;
        private bool isAssistance;

        public enum TYPE
        {
            ButtonA,
            ButtonB,
            ButtonB_Flip,
            ButtonC,
            ButtonD,
            TiltA,
            TiltA_Flip,
            TiltB,
            Wheel,
            Wheel_Flip,
            Sliding,
            /// <summary>
            /// As the last entry, Max has the value 11, which is the count of the entries before
            /// it.
            /// </summary>
            Max
        }

        public TYPE Type
        {
            get { return type; }
            set 
            { 
                type = value;
                // Saved as the enum's integer value, so reordering TYPE changes what already-saved
                // values mean.
                PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_Type, (int)type);
            }
        }

        public bool IsAccHold
        {
            get { return isAccHold; }
            set 
            { 
                isAccHold = value;

                // The flag is saved as 1 or 0. OptionInfo.RoadData reads only 1 back as true.
                if(isAccHold)
                {
                    PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAccHold, 1);
                }
                else
                {
                    PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAccHold, 0);
                }
            }
        }

        public bool IsAssistance
        {
            get { return isAssistance; }
            set
            {
                isAssistance = value;

                if(isAssistance)
                {
                    PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAssistance, 1);
                }
                else
                {
                    PlayerPrefs.SetInt(Constants.PlayerPrefs.Control_IsAssistance, 0);
                }
            }
        }
    }
}
