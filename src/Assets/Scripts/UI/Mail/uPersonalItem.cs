/*
 * A personal mail row filled with fixed sample data; its Yes and No buttons only write to the
 * debug log.
 */
using UnityEngine;

namespace UISystem
{
    public class uPersonalItem : MonoBehaviour
    {
        #region UI
        [SerializeField]
        UILabel labDate_;
        [SerializeField]
        uPersonalInfo personalInfo_;
        #endregion

        #region methods
        public void Set()
        {
            labDate_.text = "02-01-2016";
            personalInfo_.Set("TestUser", "KOR", 1, 0f, 100f);
        }
        #endregion

        #region UI_Events
        public void OnClick_Yes()
        {
            Debug.Log("Oh~~ My Friend~~~");
        }

        public void OnClick_No()
        {
            Debug.Log("T_T");
        }
        #endregion
    }
}
