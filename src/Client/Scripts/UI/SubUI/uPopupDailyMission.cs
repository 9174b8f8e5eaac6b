/*
 * Tabbed daily mission popup. OnOpen binds each top menu button to its index and SelectMenu,
 * requests the mission list, and shows tab 0 at once while the data loads. SelectMenu switches
 * menu_[i] and objMenu_[i] together, so objMenu_ needs at least as many entries as menu_.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uPopupDailyMission : SubUIBase
    {
        #region private variable.
        [SerializeField]
        private UIPanel panelArrow_ = null;
        [SerializeField]
        private UIScrollBar scrollBar_ = null;

        [SerializeField]
        private uTopMenuWwl[] menu_ = null;
        [SerializeField]
        private GameObject[] objMenu_ = null;

        [SerializeField]
        private UISystem.DailyMission.uDailyMenu challengeMenu_ = null;
        [SerializeField]
        private UISystem.DailyMission.uEventMenu eventMenu_ = null;


        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.

        #endregion;

        #region public function


        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_DAILYMISSION; }

        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Takes the depth of the nearest panel found from this object upward and puts the
            // arrow panel two levels above it, so the arrow draws on top.
            int depth = NGUITools.FindInParents<UIPanel>(gameObject).depth;
            panelArrow_.depth = depth + 2;

            for (int i = 0; i < menu_.Length; i++)
            {
                menu_[i].Set(i, SelectMenu);
            }

            // The challenge and event menus are filled only when the request calls back. Tab 0 is
            // therefore shown before their data exists.
            Revolt3.NetworkManager.Instance.GetMissionList(() =>
            {
                challengeMenu_.Set();
                eventMenu_.Set();
            });

            SelectMenu(0);

            return base.OnOpen(_value);
        }

        public void SelectMenu(int _index)
        {
            for(int i = 0; i < menu_.Length; i++)
            {
                if(i == _index)
                {
                    menu_[i].SetActive(true);
                    objMenu_[i].SetActive(true);
                }
                else
                {
                    menu_[i].SetActive(false);
                    objMenu_[i].SetActive(false);
                }
            }

            // Every tab switch returns the scroll bar to 0.
            scrollBar_.value = 0.0f;
        }

        #endregion;
    }
}
