/*
 * Fills the news list with ten entries stacked top to bottom, each placed below the previous one's
 * divider line.
 */
using UnityEngine;
using System.Collections.Generic;
using MyData.Data;

namespace UISystem.Mail
{
    public class uNewsMenu : MonoBehaviour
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
        uWidgetWithLabel wwlNewsCount_;

        Transform traScrollView_;
        #endregion

        #region vars
        [SerializeField]
        List<uNewsItem> item_ = new List<uNewsItem>();
        #endregion

        #region methods
        public void Set()
        {
            // Both child panels draw above the enclosing panel, with the arrow panel one depth
            // above the scroll panel.
            int panelDepth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = panelDepth + 1;
            panelArrow_.depth = panelDepth + 2;

            // The count label is a fixed "10", matching the loop count below.
            wwlNewsCount_.text_ = "10";

            traScrollView_ = scrollView_.transform;
            Transform prevAnchor = null;
            float preY = 0f;
            // The first item sits at y = 0 with no anchor. Each later item starts at the previous
            // item's GetNextPosY and is anchored to that item's line, so its position follows the
            // line as it moves.
            for (int i = 0; i < 10; i++)
            {
                Transform traNewItem = ((GameObject)Instantiate(objPrefab_)).transform;
                traNewItem.parent = traScrollView_;
                traNewItem.localScale = Values.vector3One_;
                traNewItem.localPosition = new Vector3(-9f, preY, 0f);
                traNewItem.gameObject.SetActive(true);

                uNewsItem newsItem = traNewItem.GetComponent<uNewsItem>();
                newsItem.Set();
                if (prevAnchor != null)
                    newsItem.SetAnchor(prevAnchor);
                prevAnchor = newsItem.GetNextAnchor();
                preY = newsItem.GetNextPosY();

                item_.Add(newsItem);
            }
        }
        #endregion
    }
}
