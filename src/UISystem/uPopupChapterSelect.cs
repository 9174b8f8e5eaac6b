/*
 * Runs the chapter-select popup, a wrapped scroll of pooled uChapter pages that centers on one at
 * a time. OnOpen hooks the wrap and center callbacks, stacks its inner panels above the parent
 * panel, and LoadChapterPage picks the starting chapter from the user's last-played and progress
 * data and sets the wrap index range around it. As pages wrap, OnInitWrapContent turns the
 * wrap-relative index into a chapter ID; centering a page records its Index_ and moves the
 * scrollbar, and the arrow buttons center a neighbouring page. A TutorialValue shows the tutorial
 * panel; with no value, any unseen chapter scenario opens after half a second.
 */
using Revolt3;
using UnityEngine;
using System.Collections;
using MyData.Data;

namespace UISystem
{
    public class uPopupChapterSelect : SubUIBase
    {
        #region Field
        [SerializeField]
        private UIPanel panelTutorial_;
        [SerializeField]
        private UIPanel panelScroll_;
        [SerializeField]
        private UIPanel panelArrow_;
        [SerializeField]
        private UIScrollBar scrollBar_;

        [SerializeField]
        private ChapterSelect.uStageItem tutorialItem_;

        [SerializeField]
        private MyUICenterOnChild centerOn_;
        [SerializeField]
        private UIWrapContent wrapContent_;
        [SerializeField]
        private uChapter[] chapterList_ = new uChapter[3];

        /// <summary>
        /// One less than the starting chapter; added to wrap indices so real index 0 maps to the
        /// starting chapter.
        /// </summary>
        int startIndex_ = -1;
        int centerOnIndex_ = 0;


        #endregion

        #region MonoBehaviour Methods
       
        #endregion

        #region Action Methods
        #endregion

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_CHAPTER_SELECT;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            wrapContent_.onInitializeItem = OnInitWrapContent;
            centerOn_.onCenter = OnCenterCallback;
            int depth = NGUITools.FindInParents<UIPanel>(gameObject).depth;
            // Scroll, arrows and tutorial sit one, two and three above the enclosing panel's
            // depth, so the tutorial panel draws on top.
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;
            panelTutorial_.depth = depth + 3;
            LoadChapterPage();


            // A non-null value is cast to TutorialValue, and in that case no scenario check is
            // scheduled.
            if (_value != null)
            {
                TutorialValue myValue = (TutorialValue)_value;
                if (myValue != null)
                {
                    if (myValue.IsTutorial_ == true)
                    {
                        tutorialItem_.SetBtn(1, 1);
                        panelTutorial_.cachedGameObject.SetActive(true);
                    }
                }
            }
            else
            {
                //래퍼컨텐츠라 어쩔수 없이 이렇게 기다림
                Invoke("OpenScenario", 0.5f);
            }
            yield return null;
        }

        public override bool IsHideParentUI() 
        { 
            return true; 
        }

        private void LoadChapterPage()
        {
            int startIndex = 0;
            int sChap = GameManager.Instance.UserData.LastPlayChapterNum;
            int sStage = GameManager.Instance.UserData.LastPlayStageNum;
            int pChap = GameManager.Instance.UserData.ProgressChapterNum;
            int pStage = GameManager.Instance.UserData.ProgressStageNum;

            if (pChap < 1)
                pChap = 1;

            // With nothing played yet, start at the progress chapter, one further if its last
            // stage is reached and it is not the final chapter; e.g. 5 chapters, 10 stages,
            // progress 2-10 starts at chapter 3.
            if (sChap == 0)//처음 시작
            {
                startIndex = pChap;
                if ((int)startIndex < Constants.GlobalWeight_INT.CampaignChapterCount && //마지막챕터가 아닌경우
                    pStage == Constants.GlobalWeight_INT.StageCount)//챕터 클리어시
                {
                    startIndex++;
                }
            }
            else
            {
                startIndex = sChap;
                if ((int)startIndex < Constants.GlobalWeight_INT.CampaignChapterCount && //마지막챕터가 아닌경우
                    sStage == Constants.GlobalWeight_INT.StageCount) //챕터 클리어시
                {
                    // After a chapter's last stage was played, move on only if that was the newest
                    // progress or the chapter was already passed; e.g. last played 2-10 with
                    // progress 4-3 starts at chapter 3.
                    if ((sChap == pChap && sStage == pStage) || //마지막 스테이지 였거나
                        sChap < pChap)//이미 클리어한 챕터면
                    {
                        startIndex++;
                    }
                }
            }

            startIndex_ = startIndex - 1;
            // Indices are relative to the start; e.g. starting chapter 3 with 5 chapters gives
            // startIndex_ 2 and range -2 to 3, which maps to chapter IDs 1 to 6, the sixth being
            // the closed page.
            wrapContent_.minIndex = 0 - startIndex_;
            wrapContent_.maxIndex = Constants.GlobalWeight_INT.CampaignChapterCount - startIndex_;
        }

        private void OnCenterCallback(GameObject _object)
        {
            uChapter comp = _object.GetComponent<uChapter>();
            centerOnIndex_ = comp.Index_;

            // 스크롤바 위치 이동
            if (centerOnIndex_ == 1)
            {
                // The scrollbar takes three positions: start for chapter 1, end for the closed
                // page after the last chapter, middle for every other page.
                scrollBar_.value = 0.0f;
            }
            else if (centerOnIndex_ == Constants.GlobalWeight_INT.CampaignChapterCount + 1)
            {
                scrollBar_.value = 1f;
            }
            else
            {
                scrollBar_.value = 0.5f;
            }
        }

        private void OnInitWrapContent(GameObject _obj, int _wrapIndex, int _realIndex)
        {
            _realIndex += startIndex_;
            // The wrap index picks which pooled page to refill; e.g. real index -1 with
            // startIndex_ 2 gives chapter 2.
            chapterList_[_wrapIndex].SetChapterID(_realIndex + 1);
        }

        public override IEnumerator OnClose()
        {
            wrapContent_.enabled = false;
            return base.OnClose();
        }

        public void OnClick_Right()
        {
            ChangeItem(centerOnIndex_ + 1);
        }

        public void OnClick_Left()
        {
            ChangeItem(centerOnIndex_ - 1);
        }

        private void ChangeItem(int _index)
        {
            for (int i = 0; i < chapterList_.Length; i++)
            {
                // Only a page currently holding the target chapter can be centered; if none does,
                // the click has no effect.
                if (_index == chapterList_[i].Index_)
                {
                    centerOn_.CenterOn(chapterList_[i].transform);
                }
            }
        }

        // 자동으로 시나리오 재생
        void OpenScenario()
        {
            int pChap = GameManager.Instance.UserData.ProgressChapterNum;
            int pStage = GameManager.Instance.UserData.ProgressStageNum;

            eScenarioPosition scenarioPosition = eScenarioPosition.Chapter;
            // The chapter scenario for the current progress stage plays once: it is marked as
            // progressed before its UI opens, and a missing table opens nothing.
            bool isProgress = GameManager.Instance.UserData.IsProgressedScenario(pChap, pStage, scenarioPosition);
            if (isProgress == false)
            {
                RV3_ScenarioChapterTable table = DataManager.GetRV3_ScenarioChapterTable(pChap, pStage, scenarioPosition);
                if (table != null)
                {
                    GameManager.Instance.UserData.AddToProgressScenario(pChap, pStage, scenarioPosition);
                    UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_CHAPTER, new ScenarioUIValue(table.ScenarioID));
                }
            }
        }

        public class TutorialValue : UIValueBase
        {
            /// <summary>
            /// Defaults to true, so a TutorialValue left unchanged turns the tutorial panel on.
            /// </summary>
            public bool IsTutorial_ = true;
        }
    }

}
