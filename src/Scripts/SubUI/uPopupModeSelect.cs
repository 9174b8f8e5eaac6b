/*
 * Runs a game-mode selection popup. On open it layers its scroll panel, and the optional scenario
 * click panel, just above the enclosing UIPanel. It then initialises the campaign, limited and WGP
 * entries, hides the multiplay entry and clears every highlight object. The optional Value then
 * either simulates a click on the MULTIPLAY or WGP entry, or turns on the highlight object for the
 * given mode. The button handlers open chapter select, plain or with a tutorial value, or send
 * multiplayer info.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using UISystem.SelectMode;
using MyData.Data;
using Revolt3.Mode;
using Boomlagoon.JSON;
using Revolt3.Library;

namespace UISystem
{
    public class uPopupModeSelect : SubUIBase
    {
        /// <summary>
        /// SelectedGameMode_ serves two roles. When IsClicked is false it picks which mode entry to
        /// click. When IsClicked is true it is cast to int and used as an index into goClickList.
        /// </summary>
        public class Value : UIValueBase
        {
            public bool        IsClicked;
            public eGameMode   SelectedGameMode_;

            public Value(eGameMode _SelectedGameMode, bool _IsClicked = false)
            {
                this.SelectedGameMode_ = _SelectedGameMode;
                this.IsClicked =_IsClicked;
            }
        }

        [SerializeField]
        UIPanel panelScroll_;

        [SerializeField]
        uCampaignRace   campaignRace_;
        [SerializeField]
        uLimitRace      limitRace_;
        [SerializeField]
        uWGPRace        wgpRace_;
        [SerializeField]
        uMultiplayRace  multiplayRace_;

        [SerializeField]
        UIPanel panel_ClickScenario;

        /// <summary>
        /// Highlight objects indexed by the integer value of eGameMode. Slots may be left empty in
        /// the inspector, which is why each one is null-checked before use.
        /// </summary>
        [SerializeField]
        GameObject[] goClickList = new GameObject[6];


        #region OVERRIDE
        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_SELECT_MODE;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // The depths are relative to the nearest parent panel. For a parent depth of 10, the
            // scroll panel gets 11 and the scenario panel 12, so the scenario panel draws above
            // the scroll list.
            int depth = NGUITools.FindInParents<UIPanel>(this.gameObject).depth;
            this.panelScroll_.depth = depth + 1;

            if (panel_ClickScenario)
            {
                panel_ClickScenario.gameObject.SetActive(true);
                panel_ClickScenario.depth = depth + 2;
            }

            this.campaignRace_.Init();
            if (limitRace_)
                limitRace_.Init();
            this.wgpRace_.Init();
            multiplayRace_.gameObject.SetActive(false);

            for (int i = 0; i < goClickList.Length; i++)
            {
                if (goClickList[i])
                    goClickList[i].SetActive(false);
            }

            if (_value != null)
            {
                Value modeValue = (Value)_value;
                // With IsClicked false, only MULTIPLAY and WGP cause a click. Any other mode just
                // leaves the default layout in place.
                if (modeValue.IsClicked == false)
                {
                    if (modeValue.SelectedGameMode_ == eGameMode.MULTIPLAY)
                        multiplayRace_.OnClick_Mode();
                    else if (modeValue.SelectedGameMode_ == eGameMode.WGP)
                        wgpRace_.OnClick_Mode();
                }
                else
                {
                    // A mode whose integer value reaches past the array (6 slots by default) gets
                    // no highlight, and the base open logic runs as usual.
                    if ((int)modeValue.SelectedGameMode_ >= goClickList.Length)
                        return base.OnOpen(_value);

                    GameObject _go = goClickList[(int)modeValue.SelectedGameMode_];
                    if (_go)
                        _go.SetActive(true);
                }
            }
         

            return base.OnOpen(_value);
        }
        #endregion

        #region UI_Event

        /// <summary>
        /// The speed race button and the item race button both open chapter select with no value,
        /// so they differ only in which button was pressed.
        /// </summary>
        public void OnClick_SpeedRace()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT);
        }

        public void OnClick_ItemRace()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT);
        }

        public void OnClick_MultiRace()
        {            
            MultiMgr.Instance.SendInfo();
        }

        /// <summary>
        /// The tutorial value is what sets the scenario campaign button apart from the plain
        /// chapter select buttons.
        /// </summary>
        public void OnClick_ScenarioCampaignRace()
        {
            uPopupChapterSelect.TutorialValue _value = new uPopupChapterSelect.TutorialValue();
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CHAPTER_SELECT, _value);
        }
        #endregion

    }
}
