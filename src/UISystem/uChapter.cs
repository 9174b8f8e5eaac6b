/*
 * Fills one page of the chapter-select list with the chapter number, its name from the string
 * table, the user's stage progress in that chapter, and each stage button. SetChapterID ignores a
 * repeat of the current ID and shows the closed state for IDs past the campaign chapter count.
 * CloseChapter toggles between the open and closed objects.
 */
using Revolt3;
using UnityEngine;
using MyData.Data;

namespace UISystem
{
    public class uChapter : MonoBehaviour
    {
        #region Field
        [SerializeField]
        private UILabel label_ChapterID_;
        [SerializeField]
        private UILabel label_ChapterName_;
        [SerializeField]
        private UILabel label_ProgressCount_;
        [SerializeField]
        private ChapterSelect.uStageItem[] stageBtnArray_;

        [SerializeField]
        private GameObject objOpen_;
        [SerializeField]
        private GameObject objClose_;

        public int Index_;
        #endregion
        #region Method
        public void SetChapterID(int _chapterID)
        {
            // Nothing is refreshed when the ID equals Index_, including a first call with 0 while
            // Index_ still holds its field default.
            if (Index_.Equals(_chapterID))
            {
                return;
            }

            Index_ = _chapterID;

            // Index_ is still updated for an ID past the last chapter, so the popup's centering
            // can recognise this closed page.
            if (Index_ > Constants.GlobalWeight_INT.CampaignChapterCount)
            {
                CloseChapter(true);
                return;
            }
            CloseChapter(false);

            label_ChapterID_.text = _chapterID.ToString();
            label_ChapterName_.text = DataManager.GetRV3_StringEnumTable(Values.MakeString("Chapter", _chapterID.ToString())).Desc;

            // Example with StageCount 10 and progress at chapter 3 stage 4: chapter 2 shows 10/10,
            // chapter 4 shows 0/10, and chapter 3 shows 4/10.
            if (GameManager.Instance.UserData.ProgressChapterNum > _chapterID)
            {
                label_ProgressCount_.text = Values.MakeString(Constants.GlobalWeight_INT.StageCount.ToString(), "/", Constants.GlobalWeight_INT.StageCount.ToString());
            }
            else if (GameManager.Instance.UserData.ProgressChapterNum < _chapterID)
            {
                label_ProgressCount_.text = Values.MakeString("0/", Constants.GlobalWeight_INT.StageCount.ToString());
            }
            else
            {
                label_ProgressCount_.text = Values.MakeString(GameManager.Instance.UserData.ProgressStageNum.ToString(), "/" + Constants.GlobalWeight_INT.StageCount.ToString());
            }

            for (int i = 0; i < stageBtnArray_.Length; ++i)
            {
                // Buttons get stage numbers starting at 1, in array order.
                stageBtnArray_[i].SetBtn(_chapterID, i + 1);
            }
        }

        public void CloseChapter(bool _close)
        {
            objClose_.SetActive(_close);
            objOpen_.SetActive(!_close);
        }

        public void Release()
        {

        }
        #endregion
    }

}
