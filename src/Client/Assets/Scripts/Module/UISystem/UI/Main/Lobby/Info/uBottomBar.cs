/*
 * Lobby bottom bar that lights the tab icon of the current main screen and offers navigation
 * buttons. Init reads the current main UI type from UIManager to pick the icon, then fills the car
 * count and toggles the cargo and upgrade "new" markers. The click handlers only ask UIManager to
 * open a main screen or a popup.
 */
using UnityEngine;

namespace UISystem.Lobby
{
    public class uBottomBar : MonoBehaviour
    {
        [SerializeField]
        private UILabel labCargo_;
        [SerializeField]
        private UILabel labCargoCount_;
        [SerializeField]
        private UILabel labCustomize_;
        [SerializeField]
        private UILabel labUpgrade_;
        [SerializeField]
        private UILabel labModeSelect_;
        [SerializeField]
        private UILabel labLobby_;
        [SerializeField]
        private GameObject objNewCargo_;
        [SerializeField]
        private GameObject objNewUpgrade_;
        [SerializeField]
        private GameObject objNewRace_;
        [SerializeField]
        private UISprite[] iconSelect_;


        void Start()
        {
        }


        public void Init()
        {
            // Lobby, upgrade and customize map to icon indices 0, 1 and 2. Any other main UI type
            // leaves the icons as they were.
            if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_LOBBY) {
                SetIconSelect(0);
            }
            else if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_UPGRADE) {
                SetIconSelect(1);
            }
            else if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_CUSTOMIZE) {
                SetIconSelect(2);
            }

            SetCarCount();
            SetNewCargo();
            SetNewUpgrade();
        }


        private void SetCarCount()
        {
            // The "00" format pads to two digits, so 7 shows as "07" while 12 and 123 print
            // unchanged.
            labCargoCount_.text = Revolt3.User.Data.Instance.MyCarCount.ToString("00");
        }


        /// <summary>
        /// 새 카고(차)를 받았다는 표시
        /// 안읽은 차량을 받았으면 New
        /// </summary>
        private void SetNewCargo()
        {
            // The marker's visibility is exactly the boolean returned by
            // uUpgrade.CheckUpgradeCars.
            objNewCargo_.SetActive(uUpgrade.CheckUpgradeCars());
        }


        /// <summary>
        /// 새 업그레이드가 가능하다는 신호
        /// 하나라도 업글가능하면 활성화
        /// </summary>
        private void SetNewUpgrade()
        {
            int count = 0;
            // Casts 0 through 3 to ePartsType and checks each against the selected car's table
            // data.
            for (int i = 0; i < 4; ++i) {
                if (uUpgrade.CheckUpgradeParts(Revolt3.GameManager.Instance.UserData.SelectedCarTableData, (ePartsType)i)) {
                    count += 1;
                }
            }

            if (count > 0) {
                objNewUpgrade_.SetActive(true);
            }
            else {
                objNewUpgrade_.SetActive(false);
            }
        }


        public void OnClick_Lobby()
        {
            UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY);
        }


        public void OnClick_Cargo()
        {
            // Cargo and mode select open as sub UI popups with no argument, while lobby, upgrade
            // and customize switch the main UI.
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO, null);
        }


        public void OnClick_Upgrade()
        {
            UIManager.Instance.OpenMainUI(eMainUI.MU_UPGRADE);
        }


        public void OnClick_Customize()
        {
            UIManager.Instance.OpenMainUI(eMainUI.MU_CUSTOMIZE);
        }


        public void OnClick_Next()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SELECT_MODE, null);
        }


        private void SetIconSelect(int _index)
        {
            for (int i = 0; i < iconSelect_.Length; ++i) {
                if (i == _index) {
                    // Exactly one icon gets the lit sprite when _index is inside the array. An
                    // out-of-range index leaves every icon unlit.
                    iconSelect_[i].spriteName = "bar_menu_lighton";
                }
                else {
                    iconSelect_[i].spriteName = "bar_menu_lightoff";
                }
            }
        }
    }
}
