/*
 * Shows the player's car list in a scroll view of reusable rows. SetSort, SetLimitList or
 * SetGPXCarList fetches a list from the user data, stores the entry value in enterRC_ and starts
 * InitItem. InitItem shows a loading object, picks between a fixed layout and a recycling wrap
 * layout, resets the scroll position and fills the rows one per frame. In wrap mode, UIWrapContent
 * calls OnInitializeItem to refill a recycled row. The static Instance points to the live
 * component between Awake and OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Revolt3;
using MyData.Data;
using Revolt3.Car;

namespace UISystem.Cargo
{
    public class uCargoList : MonoBehaviour
    {
        [SerializeField] private UIScrollView scrollView_ = null;
        [SerializeField] private UIPanel panelScroll_ = null;
        [SerializeField] private UIPanel panelArrow_ = null;
        [SerializeField] private UIScrollBar scrollBar_ = null;
        [SerializeField] private UIWrapContent wrapContent_ = null;
        [SerializeField] private uCargoItem[] item_ = new uCargoItem[6];    //랩콘텐츠의 값이 6으로 되어있으니 수정할때 같이 수정해 주자.
        [SerializeField] private GameObject objCargo_ = null;
        [SerializeField] private GameObject objLoading_ = null;

        public DelegateDefault carChangeCallback_;

        public List<CarTableData> cargoList_ { get; private set; }
        private Vector3 resetPanelPos_;
        private Vector3 resetPanelOffset_;
        /// <summary>
        /// Passed to every row's CheckRC. -1 is the default when no entry value is given, and
        /// SetGPXCarList always uses -1.
        /// </summary>
        private float enterRC_ = -1;

        public static uCargoList Instance;

        void Awake()
        {
            Instance = this;
            // The starting panel position and clip offset are saved here so ScrollReset can put
            // the view back at the top.
            resetPanelPos_ = panelScroll_.cachedTransform.localPosition;
            resetPanelOffset_ = panelScroll_.clipOffset;
        }

        void OnDestroy()
        {
            Instance = null;
        }

        public void InitPanel()
        {
            int parentDepth = GetComponentInParent<UIPanel>().depth;
            // The scroll panel sits one above the parent and the arrows ten above, so the arrows
            // draw over the list.
            panelScroll_.depth = parentDepth + 1;
            panelArrow_.depth = parentDepth + 10;
        }

        IEnumerator InitItem()
        {
            SetLoading(true);
            // Waits 0.1 s with the loading object shown before filling any rows.
            yield return new WaitForSeconds(0.1f);

            // With fewer cars than rows, wrapping is off and rows map one-to-one to entries;
            // scrolling stays on only for more than three cars. For example, 4 cars and 6 rows
            // gives wrap off, scroll on, and rows 4 and 5 hidden.
            if (item_.Length > cargoList_.Count)
            {
                wrapContent_.enabled = false;
                wrapContent_.onInitializeItem = null;
                scrollView_.enabled = cargoList_.Count > 3;
            }
            else
            {
                wrapContent_.enabled = true;
                scrollView_.enabled = true;

                wrapContent_.onInitializeItem = OnInitializeItem;
                // Bounds the wrap at the last entry; 20 cars gives a maxIndex of 19.
                wrapContent_.maxIndex = cargoList_.Count - 1;
            }

            ScrollReset();

            for (int i = 0; i < item_.Length; i++)
            {
                if (i >= cargoList_.Count)
                {
                    item_[i].SetActive(false);
                }
                else
                {
                    item_[i].SetActive(true);
                    item_[i].index_ = -1;
                    item_[i].Init(cargoList_[i], i);
                    item_[i].CheckRC(enterRC_);
                    // One row is filled per frame, so building the list spreads over several
                    // frames.
                    yield return new WaitForEndOfFrame();
                }
            }
            yield return new WaitForEndOfFrame();
            SetLoading(false);
        }

        private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
        {
            uCargoItem item = go.GetComponent<uCargoItem>();
            // realIndex is the position in cargoList_, not the row slot, so a recycled row shows
            // the right car.
            item.Init(cargoList_[realIndex], realIndex);
            item.CheckRC(enterRC_);
        }

        public void SetSort(eBodyType _type, bool _isGarage, float _enterRC = -1)
        {
            enterRC_ = _enterRC;
            cargoList_ = GameManager.Instance.UserData.GetCargoList(_type, _isGarage);

            // Without objCargo_, the list is stored but no rows are built.
            if (objCargo_ != null)
            {
                StartCoroutine(InitItem());
            }
        }

        public void SetLimitList(RV3_LimitGroupTable _table, bool _isGarage, float _enterRC)
        {
            enterRC_ = _enterRC;
            cargoList_ = GameManager.Instance.UserData.GetCargoList(_table, _isGarage);

            if (objCargo_ != null)
            {
                StartCoroutine(InitItem());
            }
        }

        public void SetGPXCarList(eCarRankType _carRankType, eBodyType _bodyType)
        {
            enterRC_ = -1;
            cargoList_ = GameManager.Instance.UserData.GetCargoList(_carRankType, _bodyType);

            if (objCargo_ != null)
            {
                StartCoroutine(InitItem());
            }
        }

        private void ScrollReset()
        {
            panelArrow_.cachedGameObject.SetActive(scrollView_.enabled);
            scrollBar_.value = 0;
            scrollView_.UpdateScrollbars();
            // Rows are re-sorted before the panel position and clip offset are restored.
            wrapContent_.SortAlphabetically();
            panelScroll_.cachedTransform.localPosition = resetPanelPos_;
            panelScroll_.clipOffset = resetPanelOffset_;
        }

        public void ItemReset()
        {
            for (int i = 0; i < item_.Length; i++)
            {
                item_[i].Reset();
            }
        }

        public void ChangeCar(int _jointID)
        {
            // The popup receives the joint ID and carChangeCallback_ together.
            uPopupCargo_Change.Value newValue = new uPopupCargo_Change.Value(_jointID, carChangeCallback_);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_CHANGE, newValue);
        }

        public void SetLoading(bool _loading)
        {
            objCargo_.SetActive(!_loading);
            objLoading_.SetActive(_loading);
        }
    }
}
