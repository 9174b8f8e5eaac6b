/*
 * Shows a mid-boss stage entry on the chapter select screen, along with its reward. After the base
 * stage setup, it picks the retry or first-clear reward, depending on whether the clear sprite is
 * active. A coroutine then shows either a car icon for piece rewards or a sprite and name for
 * other rewards. Clicking the icon opens a car info popup only once a car reward has been
 * resolved, and the campaign popup opens only when the stage is cleared or unlocked, or campaign
 * entry is flagged.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyData.Data;
using Revolt3;
using Revolt3.Car;

namespace UISystem.ChapterSelect
{

	public class uStageMiddleBossItem : uStageItem
	{
        [SerializeField] private Btn_NGUIEvent btn_ = null;
        [SerializeField] private GameObject objItemInfo_ = null;

        [SerializeField] protected UISprite sprRing_Clear_ = null;
        [SerializeField] protected UISprite sprRing_NotClear_ = null;
        [SerializeField] private UISprite iconBox_ = null;
        [SerializeField] private UISprite iconReward_ = null;
        [SerializeField] private UILabel labRewardName_ = null;
        [SerializeField] private MyUITexture texCarIcon_ = null;

        /// <summary>
        /// This is set only by CorSetRewardItem for piece rewards and cleared at its start, so
        /// OnClick_Icon does nothing until that coroutine has found a car.
        /// </summary>
        private CarTableData carTable_ = null;

        protected Color ColorRingOffRoad = new Color(221f / 255f, 162f / 255f, 6f / 255f);

        public override void SetBtn(int _chapterNum, int _stageNum)
        {
            // This is set before the base call so that the base setup already runs with it false.
            isNormalStage_ = false;
            base.SetBtn(_chapterNum, _stageNum);

            RV3_ItemTable itemTable;
            // This is read after base.SetBtn: an active clear sprite selects the retry reward,
            // otherwise the first-clear reward.
            if (sprClear_.cachedGameObject.activeSelf)
            {
                itemTable = DataManager.GetRV3_ItemTable(modeTable_.ClearRewardRetryIcon1);
            }
            else
            {
                itemTable = DataManager.GetRV3_ItemTable(modeTable_.ClearRewardFirstIcon1);
            }

            // When no item table is found, the reward panel is hidden and no coroutine starts.
            if (itemTable == null)
            {
                objItemInfo_.SetActive(false);
            }
            else
            {
                CoroutineMgr.StartCoroutine(CorSetRewardItem(itemTable));
            }
        }

        private IEnumerator CorSetRewardItem(RV3_ItemTable _rewardItem)
        {
            carTable_ = null;

            yield return new WaitForEndOfFrame();

            // Piece rewards show the linked car's icon on a box tinted by its car grade, and the
            // icon texture starts loading 0.2 seconds later.
            if (_rewardItem.MaterialType == eMaterialType.Piece)
            {
                if (btn_ != null)
                {
                    btn_.Enable();
                }

                iconReward_.cachedGameObject.SetActive(false);
                texCarIcon_.cachedGameObject.SetActive(true);
                carTable_ = GameManager.Instance.UserData.GetCarTable(_rewardItem.CarConnect);
                iconBox_.color = Values.CarGradeBgColor[carTable_.BodyTable.CarGrade];
                yield return new WaitForSeconds(0.2f);
                BundleMgr.Ins.LoadCarIcon(texCarIcon_, carTable_.BodyTable.CarBodyIcon, null, false);
            }
            else
            {
                if (btn_ != null)
                {
                    btn_.Disable();
                }
                iconReward_.cachedGameObject.SetActive(true);
                texCarIcon_.cachedGameObject.SetActive(false);
                iconBox_.color = Values.white_;
                yield return new WaitForEndOfFrame();
                iconReward_.spriteName = _rewardItem.MaterialIcon;
                labRewardName_.text = GameManager.GetString(_rewardItem.MaterialName);
            }

            // A hidden panel is revealed 0.2 seconds after the icon is set, while an already
            // visible panel stays as it is.
            if (!objItemInfo_.activeSelf)
            {
                yield return new WaitForSeconds(0.2f);
                objItemInfo_.SetActive(true);
            }
        }

        protected override void SetStageIcon(bool _clear)
        {
            // When cleared, the clear ring is tinted green on road tracks and ColorRingOffRoad
            // otherwise; when not cleared, the not-clear ring gets a sprite chosen by track type
            // and is resized to it.
            if (_clear)
            {
                sprClear_.spriteName = "bg_stage-b-on";

                if (trackType_ == eTrackType.Onroad)
                {
                    sprRing_Clear_.color = new Color(0.33f, 0.82f, 0.08f);
                }
                else
                {
                    sprRing_Clear_.color = ColorRingOffRoad;
                }
            }
            else
            {
                sprClear_.spriteName = "bg_stage-b-off";

                if (trackType_ == eTrackType.Onroad)
                {
                    sprRing_NotClear_.spriteName = "img_boss-ring-01";
                }
                else
                {
                    sprRing_NotClear_.spriteName = "img_boss-off_ring-01";
                }

                sprRing_NotClear_.MakePixelPerfect();
            }

            // Only one of the two rings is visible at a time.
            sprRing_Clear_.cachedGameObject.SetActive(_clear);
            sprRing_NotClear_.cachedGameObject.SetActive(!_clear);

            sprClear_.MakePixelPerfect();
        }

        public void OnClick_Icon()
        {
            if (carTable_ == null)
                return;

            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, new uPopupCargo_Info.Value(carTable_));
        }

        public override void OnOpenCampaignMode()
        {
            // This returns without a popup only when the clear label is hidden, the stage is
            // locked and campaign entry is not flagged; any one of these being true lets the popup
            // open.
            if (!labClear_.cachedGameObject.activeSelf && !unlockStage_ && !GameManager.Instance.IsCampaignEnter)
            {
                return;
            }

            uPopupMode_Campaign.CampaignModeValue stageValue = new uPopupMode_Campaign.CampaignModeValue(modeTable_, false);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, stageValue);
        }
    }
}
