/*
 * Hosts the special shop tab. Init hides the ad view and fills its single item at index 0, and
 * enabling the tab hides the main shop popup's scroll arrows.
 */
using static Revolt3.Constants;
using UnityEngine;

namespace UISystem.Shop
{
    public class uSpecialShop : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        uSpecialItem item_;

        [SerializeField]
        GameObject m_ViewAds = null;
        #endregion

        #region Methods
        public void Init()
        {
            if (m_ViewAds != null)
                m_ViewAds.SetActive(false);


            item_.Set(0);
        }

        void OnEnable()
        {
            uPopupShop_Main.SetScrollArrow(false);
        }
        #endregion


        #region Event
        public void OnClick_ViewAD()
        {
        }
        #endregion
    }
}
