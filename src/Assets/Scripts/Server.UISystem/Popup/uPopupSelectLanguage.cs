/*
 * Lists the languages from the language table as rows of two selectable entries, marks the one
 * saved in player preferences, and applies a tapped choice. OnOpen lifts the scroll and arrow
 * panels above the hosting panel before Init builds the rows. Each row's callback leads to
 * SelectLanguage, whose coroutine waits for the new language to be stored and then refreshes the
 * screen. Outside a race the current main UI is reopened, passing through the customize screen's
 * check first when that screen is showing. During a race only this popup closes, and the pause
 * popup's labels and the auto-race button are refreshed.
 */
using MyData.Data;
using Revolt3;
using System.Collections;
using System.Collections.Generic;
using UISystem.Option;
using UnityEngine;

namespace UISystem
{
    public class uPopupSelectLanguage : SubUIBase
    {
        [SerializeField]    private UIPanel panelScroll_ = null;
        [SerializeField]    private UIPanel panelArrow_ = null;

        [SerializeField]    private UIScrollView scrollView_ = null;
        [SerializeField]    private UIScrollBar scrollBar_ = null;
        [SerializeField]    private UIGrid grid_ = null;
        [SerializeField]    private GameObject objPrefab_ = null;
        /// <summary>
        /// Rows are reused across opens; Init appends a new prefab instance only when the table
        /// needs more rows than this list holds.
        /// </summary>
        [SerializeField] private  List<uLanguageItem> item_ = new List<uLanguageItem>();

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SELECT_LANGUAGE; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            int depth = GetComponentInParent<UIPanel>().depth;
            // The scroll panel sits one above the parent and the arrow panel two above, so the
            // arrows draw over the scrolled list.
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;

            Init();
            
            return base.OnOpen(_value);
        }
        private void Init()
        {
            // The saved value is an int cast of SystemLanguage; when nothing is saved, English is
            // used.
            SystemLanguage myLang = (SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)SystemLanguage.English);

            RV3_LanguageTable[] langTable = DataManager.GetRV3_LanguageTables();

            // lineIndex is the slot (0 or 1) inside the current row and itemIndex is the row;
            // after two languages the slot resets and the row advances, so 5 languages fill rows 0
            // and 1 and slot 0 of row 2.
            int lineIndex = 0;
            int itemIndex = 0;
            for (int i=0; i< langTable.Length; i++)
            {
                if(itemIndex >= item_.Count)
                {
                    Transform item = Instantiate<GameObject>(objPrefab_).transform;

                    item.parent = grid_.transform;
                    item.localScale = Values.vector3One_;
                    item.localPosition = new Vector3(0, grid_.cellHeight * i * -1, 0);
                    item.gameObject.SetActive(true);
                    uLanguageItem tempItem = item.GetComponent<uLanguageItem>();
                    item_.Add(tempItem);
                }
                // Assigned only when unset, so reused rows keep the callback they already have.
                if (item_[itemIndex].callback_ == null)
                    item_[itemIndex].callback_ = SelectLanguage;
                item_[itemIndex].Set(lineIndex, langTable[i].ID, langTable[i].LanguageName);

                item_[itemIndex].CheckMyLanguage(lineIndex++, (int)myLang);

                if (lineIndex > 1)
                {
                    itemIndex++;
                    lineIndex = 0;
                }
            }

            scrollBar_.value = 0;

            // With fewer than 7 rows the list stays static: scrolling, the scroll bar and the
            // arrows are turned off.
            if (item_.Count < 7)
            {
                scrollView_.enabled = false;
                scrollBar_.gameObject.SetActive(false);
                panelArrow_.cachedGameObject.SetActive(false);
            }
        }
        private void SelectLanguage(int _id)
        {
            GameManager.Instance.ShowLoading(true);
            StartCoroutine(CorSelectLanguage(_id));
        }
        private IEnumerator CorSelectLanguage(int _id)
        {
            // Waits until the language has been stored, then one more frame, before any UI is
            // refreshed.
            yield return StartCoroutine(DataManager.SetMyLanguage_Async((SystemLanguage)_id));
            yield return new WaitForEndOfFrame();

            if (GameManager.Instance.CurrentRaceMode == RaceMode.RR_NONE)
            {
                MainUIBase curMenu = UIManager.Instance.GetCurMainUI();
                if (curMenu != null && curMenu.GetUIType() == eMainUI.MU_CUSTOMIZE)
                { // 언어 변경시, 커스터마이즈에서 변경된 차량 갱신 후, 현재 씬 갱신
                    uCustomize ui = (uCustomize)curMenu;
                    ui.CheckCustomize(ResetScene);
                }
                else
                {
                    ResetScene();
                }
            }
            else
            {
                // In a race only this sub UI closes; the pause popup's labels are re-fetched in
                // place through ResetText.
                UIManager.Instance.CloseSubUI();
                SubUIBase ui = UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_PAUSE);
                if (ui != null)
                {
                    UILabel[] labels = ui.gameObject.GetComponentsInChildren<UILabel>();
                    for (int i = 0; i < labels.Length; i++)
                        labels[i].ResetText();
                }

                if (uStage.UI != null)
                    uStage.UI.AutoRaceBtn(GameManager.Instance.IsAutoRace); // 레이싱 중에 언어 변경시 오토레이스 모드가 사라짐
            }
            GameManager.Instance.ShowLoading(false);
        }

        private void ResetScene()
        {
            // Reopens whichever main UI is current, with no value and no sub UIs, so its text is
            // built again.
            UIManager.Instance.OpenMainUI(UIManager.Instance.GetCurMainUIType(), null, true, new OpenSubUIValue[0]);
        }
    }
}
