/*
 * Fills a vertical scroll list with the guide lines for one VIP level. GetVipMsg looks up that
 * level's description and splits it into segments. CorMakeItem reuses existing rows, creates new
 * rows from the prefab when it runs out, hides leftover rows and then resets the scroll bar. New
 * rows are created one per fixed-update step rather than all at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace UISystem.VIP
{
    public class uSetVipValue : MonoBehaviour
    {
        #region SERIALIZE

        [SerializeField]
	    private UIPanel panelScroll_;
        [SerializeField]
        private UIPanel panelArrow_;

        [SerializeField]
        private UIScrollView scrollView_;
        [SerializeField]
        private UIScrollBar scrollBar_;

        [SerializeField]
        private GameObject objPrefab_;

        [SerializeField]
        private List<uVipInfoItem> item_ = new List<uVipInfoItem>();

        #endregion SERIALIZE


        #region PUBLIC

        public void Set(int _vipLevel)
        {
            // Uses the same layering as the level picker: the scroll panel sits directly above the
            // parent panel and the arrow panel above the scroll panel.
            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;

            StartCoroutine(CorMakeItem(_vipLevel));
        }

        #endregion


        #region PRIAVTE

        private IEnumerator CorMakeItem(int _vipLevel)
        {
            var _vipMsg = GetVipMsg(_vipLevel);
            for (int i = 0; i < _vipMsg.Length; i++)
            {
                // An empty segment produces no row, but i still advances, so a newly created row
                // is still positioned by its segment index.
                if (_vipMsg[i].CompareTo(string.Empty) == 0) continue;

                if (i < item_.Count)
                {
                    item_[i].SetActive(true);
                    item_[i].Set(_vipMsg[i]);
                }
                else if (i >= item_.Count)
                {
                    var _traItem = (Instantiate(objPrefab_) as GameObject).transform;
                    _traItem.parent = panelScroll_.cachedTransform;
                    _traItem.localScale = Values.vector3One_;
                    // Rows stack downward 63 units apart by segment index: index 0 sits at y = 0
                    // and index 3 at y = -189.
                    _traItem.localPosition = new Vector3(0, i * (-63), 0);
                    var _infoItem = _traItem.GetComponent<uVipInfoItem>();
                    _infoItem.Set(_vipMsg[i]);
                    _infoItem.SetActive(true);
                    item_.Add(_infoItem);

                    yield return new WaitForFixedUpdate();
                }
            }

            // Rows beyond the segment count, left over from an earlier and longer level, are
            // hidden rather than destroyed so they can be reused.
            if (item_.Count > _vipMsg.Length)
            {
                for (int i = _vipMsg.Length; i < item_.Count; i++)
                {
                    item_[i].SetActive(false);
                }
            }

            yield return new WaitForFixedUpdate();
            scrollBar_.value = 0;
        }

        private string[] GetVipMsg(int _vipLevel)
        {
            var _vipInfo = MyData.Data.DataManager.GetRV3_VIPTable(_vipLevel);
            var data = Revolt3.GameManager.GetString(_vipInfo.VIPGuideDesc);
            // The separator is the two-character text of a backslash followed by n, not a newline
            // character, so a real newline in the string does not split it.
            var _seperate = new string[] { "\\n" };
            var infoMsg = data.Split(_seperate, System.StringSplitOptions.None);
            return infoMsg;
        }

        #endregion PRIVATE
    }
}
