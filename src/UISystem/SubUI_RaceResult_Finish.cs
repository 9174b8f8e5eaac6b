/*
 * Opens the race-finish screen and sets up the uFinish widget for the game mode in the
 * UIRaceRsultValue argument. Campaign and limit modes pass the success flag, multiplay and WGP
 * each have their own setup, and any other mode sets nothing. Escape triggers uExitMenu's cancel
 * action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;


namespace UISystem
{
    public class uRaceRsult_Finish : SubUIBase
    {
        UIRaceRsultValue Value_;

        [SerializeField]
        private Revolt3.UI.RaceResult.uFinish Finish;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_RACE_RESULT_FINISH;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // The cast requires the opener to pass a UIRaceRsultValue; any other type throws here.
            Value_ = (UIRaceRsultValue)_value;

            if ((Value_.GameMode_ == eGameMode.CAMPAIGN) ||
                (Value_.GameMode_ == eGameMode.LIMIT))
            {
                Finish.CampaignSet(Value_.IsSuccess);
            }
            else if (Value_.GameMode_ == eGameMode.MULTIPLAY)
            {
                Finish.MultiSet();
            }
            else if (Value_.GameMode_ == eGameMode.WGP)
            {
                Finish.WGPSet();
            }

            yield return null;
        }

        public override void OnKeyEscape()
        {
            uExitMenu.Instance.Event_CancelBtn();
        }
    }
}
