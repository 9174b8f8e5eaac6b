/*
 * Tutorial stage button that always opens the campaign popup for its stage with the second
 * argument true, skipping the base class's clear and lock checks.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.ChapterSelect
{
    public class uStageTutorialItem : uStageItem
    {
        public override void OnOpenCampaignMode()
        {
            uPopupMode_Campaign.CampaignModeValue stageValue = new uPopupMode_Campaign.CampaignModeValue(modeTable_, true);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, stageValue);
        }
    }
}
