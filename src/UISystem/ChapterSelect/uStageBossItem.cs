/*
 * Boss-stage version of the stage button. After the base setup it clears the normal-stage flag and
 * swaps both ring sprites to a 70-pixel boss ring tinted by track type. It then loads the boss
 * image and fills the chapter reward.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.ChapterSelect
{
    public class uStageBossItem : uStageMiddleBossItem
    {
        [SerializeField] private MyUITexture texBossIcon_ = null;
        [SerializeField] private uChapterReward chapterReward_ = null;
        

        public override void SetBtn(int _chapterNum, int _stageNum)
        {
            isNormalStage_ = false;

            base.SetBtn(_chapterNum, _stageNum);

            RV3_TrackTable trackTable = DataManager.GetRV3_TrackTable(modeTable_.TrackIDSpeed);
            sprRing_Clear_.spriteName = sprRing_NotClear_.spriteName = "img_boss-ring-01";
            sprRing_Clear_.height = sprRing_NotClear_.height = sprRing_Clear_.width = sprRing_NotClear_.width = 70;

            // Track types other than on-road and off-road keep whatever ring color the sprites
            // already have.
            switch (trackTable.TrackType)
            {
                case eTrackType.Onroad:
                    sprRing_Clear_.color = new Color(0.33f, 0.82f, 0.08f);
                    sprRing_NotClear_.color = new Color(0.33f, 0.82f, 0.08f);
                    break;
                case eTrackType.Offroad:
                    sprRing_Clear_.color = ColorRingOffRoad;
                    sprRing_NotClear_.color = ColorRingOffRoad;
                    break;
            }

            texBossIcon_.mainTexture = ResourceManager.Instance.LoadCharIcon(modeTable_.BossImage);

            // The clear label's visibility, set by the base SetBtn, tells the reward whether the
            // stage is cleared.
            chapterReward_.Set(modeTable_, labClear_.cachedGameObject.activeSelf);
        }

        protected override void SetStageIcon(bool _clear)
        {
            base.SetStageIcon(_clear);
            // Replaces the base icon with the boss background in both cleared and uncleared
            // states.
            sprClear_.spriteName = "bg_stage-b-on";
            sprClear_.MakePixelPerfect();
        }

    }
}
