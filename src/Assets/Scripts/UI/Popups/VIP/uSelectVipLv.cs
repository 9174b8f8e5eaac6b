/*
 * Builds a horizontally scrolling VIP level picker. Set fills each item with one VIP table row and
 * finds the item for the player's current VIP level. StartLevel then scrolls the panel to that
 * item and reports its level. After that, whenever the centering component settles on a child,
 * OnCenterCallback refreshes the experience display and passes the centered level to the caller's
 * callback.
 */
using UnityEngine;

namespace UISystem.VIP
{
    public class uSelectVipLv : MonoBehaviour
    {
        #region SERIALIZE

        [SerializeField]
        private UIPanel panelScroll_;
        [SerializeField]
        private UIPanel panelArrow_;

        [SerializeField]
        private UIScrollView scrollView_;
        [SerializeField]
        private UIGrid grid_;
        [SerializeField]
        private UICenterOnChild centerOn_;

        [SerializeField]
        private uVipItem[] item_;

        [SerializeField]
        private uVipExp vipExp_;

        #endregion SERIALIZE

        private MyData.Data.RV3_VIPTable[] vipTables_; 
        private int startIndex_;

        private DelegateInt selectCallback_;

        #region PUBLIC

        public void Set(DelegateInt _selectCallback)
        {
            selectCallback_ = _selectCallback;

            // The scroll panel is placed one depth above the parent panel and the arrow panel one
            // above that, so the arrows draw over the list.
            int depth = GetComponentInParent<UIPanel>().depth;
            panelScroll_.depth = depth + 1;
            panelArrow_.depth = depth + 2;

            vipTables_ = MyData.Data.DataManager.GetRV3_VIPTables();

            // vipTables_ needs at least as many rows as item_ has entries. If no row matches the
            // player's level, startIndex_ keeps its earlier value, which is 0 on first use.
            for (int i = 0; i < item_.Length; i++)
            {
                item_[i].Set(i, vipTables_[i]);

                //보유한 vip레벨로 시작 매핑
                if (vipTables_[i].VIPLevel == Revolt3.GameManager.Instance.UserData.MyInfo.vip_level)
                {
                    startIndex_ = i;
                }
            }

            StartLevel();
        }

        #endregion PUBLIC

        #region PRIVATE

        private void StartLevel()
        {
            // The panel moves left by the item's x and the clip offset moves right by the same
            // amount, which keeps the visible region on that item. For example, an item at x = 400
            // gives panel x = -400 and clip offset 400.
            float startItemPos_ = item_[startIndex_].transform.localPosition.x;
            panelScroll_.cachedTransform.localPosition = new Vector3(startItemPos_ * -1, 0, 0);
            panelScroll_.clipOffset = new Vector2(startItemPos_, 0);

            vipExp_.Set(vipTables_[startIndex_]);

            selectCallback_(vipTables_[startIndex_].VIPLevel);

            centerOn_.onCenter = OnCenterCallback;
        }

        private void OnCenterCallback(GameObject obj)
        {
            int index = obj.GetComponent<uVipItem>().index_;

            vipExp_.Set(vipTables_[index]);

            selectCallback_(vipTables_[index].VIPLevel);
        }

        #endregion PRIVATE
    }
}
