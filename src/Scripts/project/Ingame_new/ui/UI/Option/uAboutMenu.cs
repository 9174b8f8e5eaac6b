/*
 * Sets up the about menu. It builds a version line whose prefix depends on whether IsLive returns
 * true, and sets button visibility by the current screen and nation. Its handlers open a web page,
 * the agreement popup, the credits screen or the coupon popup.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Option
{
    public class uAboutMenu : MonoBehaviour
    {
        [SerializeField]
        private UILabel labVersion_;
        [SerializeField]
        private UIGrid grid_;
        [SerializeField]
        private GameObject[] objBtn_;

        public void Init()
        {
            labVersion_.text =

                "REVOLT™3\n" + (Revolt3.NetworkManager.Instance.IsLive() ?
                    string.Format("Vers {0}.{1}.{2} ({3})", Revolt3.Constants.LocalGameVersion, Revolt3.Constants.LocalHighVersion, Revolt3.Constants.LocalLowVersion, Revolt3.Constants.PatchPathType) :
                    string.Format("Alpha Vers {0}.{1}.{2} ({3})", Revolt3.Constants.LocalGameVersion, Revolt3.Constants.LocalHighVersion, Revolt3.Constants.LocalLowVersion, Revolt3.Constants.PatchPathType));

            // 스테이지에서는 약관만 보여준다
            if (UIManager.Instance.GetCurMainUIType() == eMainUI.MU_STAGE)
            {
                // Index 2 is the only button left as it was; every other entry is hidden.
                for(int i = 0; i < objBtn_.Length; i++)
                {
                    if(i == 2)
                    {
                        continue;
                    }
                    objBtn_[i].SetActive(false);
                }
            }
            else
            {
                // Outside the stage screen only button 1 is touched, shown for KOR and hidden
                // otherwise; the array needs at least two entries here.
                objBtn_[1].SetActive(GameManager.Instance.myNation == MyData.Data.eNationType.KOR);
            }

            // Reposition runs after the visibility changes so the grid layout reflects them.
            grid_.Reposition();
        }

        public void OnClick_Feedback()
        {
            Application.OpenURL("https://www.facebook.com/ExampleOfficialPage/");
        }
        public void OnClick_Policy()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_AGREEMENT, new UISystem.Login.uPopupAgreement.Value(true));
        }
        public void OnClick_Credits()
        {
            UIManager.Instance.OpenMainUI(eMainUI.MU_CREDIT);
        }
        public void OnClick_Coupon()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_COUPON);
        }
    }
}
