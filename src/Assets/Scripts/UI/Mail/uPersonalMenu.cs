/*
 * Builds ten sample personal mail rows in a grid when the component starts, with the scroll and
 * arrow panels drawn above their parent panel.
 */
using UnityEngine;
using System.Collections.Generic;
using MyData.Data;

namespace UISystem.Mail
{
    public class uPersonalMenu : MonoBehaviour
    {
        #region UI
        [SerializeField]
        GameObject objPrefab_;
        [SerializeField]
        UIScrollView scrollView_;
        [SerializeField]
        UIPanel panelScroll_;
        [SerializeField]
        UIPanel panelArrow_;
        [SerializeField]
        UIGrid grid_;

        [SerializeField]
        UILabel labMessageCount_;
        #endregion

        #region vars
        [SerializeField]
        List<uPersonalItem> item_ = new List<uPersonalItem>();
        #endregion

        #region methods
        public void Set()
        {
            int panelDepth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = panelDepth + 1;
            panelArrow_.depth = panelDepth + 2;

            labMessageCount_.text = "10";

            for (int i = 0; i < 10; i++)
            {
                Transform traNewItem = ((GameObject)Instantiate(objPrefab_)).transform;
                traNewItem.parent = grid_.transform;
                traNewItem.localScale = Values.vector3One_;
                // Rows are placed by hand, one cell height apart going down; cellHeight 100 gives
                // y = 0, -100, ..., -900.
                traNewItem.localPosition = new Vector3(0f, -i * grid_.cellHeight, 0f);
                traNewItem.gameObject.SetActive(true);

                uPersonalItem personalItem = traNewItem.GetComponent<uPersonalItem>();
                personalItem.Set();

                item_.Add(personalItem);
            }
        }
        #endregion

        #region UI_Events
        public void OnClick_AcceptAll()
        {
            Debug.Log("Accept All!");
        }
        #endregion

        /// <summary>
        /// Unity calls Start once, before the first frame update of an enabled component, so the
        /// list is built once. Calling Set again would add ten more rows.
        /// </summary>
        void Start()
        {
            Set();
        }
    }
}
