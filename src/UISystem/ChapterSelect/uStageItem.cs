/*
 * Sets up one campaign stage button from the user's progress and opens the stage popup when
 * clicked. SetBtn loads the stage's mode table and track type. It then compares the chapter and
 * stage with the saved progress to mark the stage cleared, unlocked or locked; once the whole
 * campaign is clear, progress counts as the final chapter and stage. A cleared stage shows the
 * clear label and the off icon. Unlocked and locked stages both show the on icon, and only
 * unlocked ones play the path animation. Subclasses change the icon and the click behavior through
 * the virtual methods.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using UISystem;

namespace UISystem.ChapterSelect
{
    public class uStageItem : MonoBehaviour
    {
        [SerializeField] protected uPathItem pathItem_ = null;
        [SerializeField] protected UISprite sprClear_ = null;
        [SerializeField] protected UILabel labClear_ = null;

        protected int chapterNum_;
        protected int stageNum_;
        protected bool unlockStage_;
        protected eTrackType trackType_;
        protected RV3_CampaignModeTable modeTable_;

        protected bool isNormalStage_ = true;

        public virtual void SetBtn(int _chapterNum, int _stageNum)
        {
            chapterNum_ = _chapterNum;
            stageNum_ = _stageNum;
            modeTable_ = DataManager.GetRV3_CampaignModeTable(Values.MakeCampaignModeIndex(chapterNum_, stageNum_));

            RV3_TrackTable trackTable = DataManager.GetRV3_TrackTable(modeTable_.TrackIDSpeed);
            trackType_ = trackTable.TrackType;

            int progressChapterNum = GameManager.Instance.UserData.ProgressChapterNum;
            int progressStageNum = GameManager.Instance.UserData.ProgressStageNum;

            if (GameManager.Instance.IsCampaignClear)
            {
                progressChapterNum = Constants.GlobalWeight_INT.CampaignChapterCount;
                progressStageNum = Constants.GlobalWeight_INT.StageCount;
            }

            // Every stage of an earlier chapter counts as cleared.
            if (progressChapterNum > _chapterNum)
            {
                SetClearBtn(true);
            }
            else if (progressChapterNum == _chapterNum)
            {
                // Within the progress chapter, stages up to the progress stage are cleared and
                // only the next one is open. For example, progress stage 3 clears 1 to 3, unlocks
                // 4 and locks 5 onward.
                if (_stageNum > progressStageNum + 1)
                {
                    SetClearBtn(false);
                    SetLockBtn();
                }
                else if (_stageNum == progressStageNum + 1)
                {
                    SetClearBtn(false);
                    SetUnlockBtn();
                }
                else if (_stageNum < progressStageNum + 1)
                {
                    SetClearBtn(true);
                }
            }
            else
            {
                // A later chapter opens only at its first stage, and only when the previous
                // chapter is fully done; a progress of 2-StageCount unlocks 3-1. Stage 1 of
                // chapter 1 is also unlocked here.
                if ((progressStageNum == Constants.GlobalWeight_INT.StageCount && _stageNum == 1 && _chapterNum - progressChapterNum == 1) || (_stageNum == 1 && _chapterNum == 1))
                {
                    SetClearBtn(false);
                    SetUnlockBtn();
                }
                else
                {
                    SetClearBtn(false);
                    SetLockBtn();
                }
            }
        }

        private void SetUnlockBtn()
        {
            unlockStage_ = true;
            if (pathItem_ != null)
            {
                pathItem_.PathPlay();
            }
        }

        private void SetClearBtn(bool _clear)
        {
            // The clear label also serves as the cleared state that OnOpenCampaignMode and the
            // boss reward read back.
            labClear_.cachedGameObject.SetActive(_clear);
            sprClear_.cachedGameObject.SetActive(true);
            SetStageIcon(_clear);
        }

        protected virtual void SetStageIcon(bool _clear)
        {
            if (trackType_ == eTrackType.Onroad)
            {
                if (_clear)
                {
                    sprClear_.spriteName = "icon_stage-n_off";
                }
                else
                {
                    sprClear_.spriteName = "icon_stage-n_on";
                }
            }
            else
            {
                if (_clear)
                {
                    sprClear_.spriteName = "icon_stage-off_off";
                }
                else
                {
                    sprClear_.spriteName = "icon_stage-off_on";
                }
            }

            sprClear_.MakePixelPerfect();

            // Cleared stages stop the path animation.
            if (_clear && pathItem_ != null)
            {
                pathItem_.PathStop();
            }
        }

        private void SetLockBtn()
        {
            unlockStage_ = false;
            if (pathItem_ != null)
            {
                pathItem_.PathStop();
            }
        }

        public virtual void OnOpenCampaignMode()
        {
            // With IsCampaignEnter set, the popup opens for any stage, locked or cleared.
            if (GameManager.Instance.IsCampaignEnter)
            {
                // Passes false here; the tutorial subclass passes true.
                uPopupMode_Campaign.CampaignModeValue stageValue = new uPopupMode_Campaign.CampaignModeValue(modeTable_, false);
                UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, stageValue);
            }
            else
            {
                // Otherwise, cleared stages show a message box and locked stages ignore the click.
                if (labClear_.cachedGameObject.activeSelf)
                {
                    uMsgBox_Ok.Value info = new uMsgBox_Ok.Value(Constants.STR.ClearedMsg_Title, Constants.STR.ClearedMsg_Msg, null);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, info);
                }
                else
                {
                    if(!unlockStage_)
                    {
                        return;
                    }

                    uPopupMode_Campaign.CampaignModeValue stageValue = new uPopupMode_Campaign.CampaignModeValue(modeTable_, false);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, stageValue);
                }
            }
        }
    }
}
