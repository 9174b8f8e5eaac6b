/*
 * Runs the car storage popup. OnOpen wires the sort selector to re-sort the list and the list's
 * car-change hook to close this popup, then starts Init. Init fills in the totals, shows the
 * list's loading state, waits briefly and then builds the list. Reopening resets the list items.
 * Closing clears the new-car mark on every car bought since the marks were set.
 */
using System.Collections;
using UISystem.Cargo;
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem
{
    public class uPopupCargo : SubUIBase
    {
        public uSelectSortType sortType_;
        public uCargoList cargoList_;

        [SerializeField] private UILabel  labValue_Total_;
        [SerializeField] private UILabel  labBtn_Material_;
        [SerializeField] private UILabel  labBtn_Total_;
        [SerializeField] private GameObject objCargo_;
        [SerializeField] private GameObject objLoading_;

        #region Public SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_CARGO;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            sortType_.CarSort_ = SetSort;
            // The list calls this hook after a car change, which closes the whole popup.
            cargoList_.carChangeCallback_ = OnBtnClose;

            StartCoroutine(Init());

            return base.OnOpen(_value);
        }

        public override IEnumerator OnReopen()
        {
            cargoList_.ItemReset();

            return base.OnReopen();
        }


        public override bool IsHideParentUI()
        {
            return true;
        }

        public override IEnumerator OnClose()
        {
            // 새로 구매한 차량 리스트가 남았으면 초기화한다.
            if (GameManager.Instance.UserData.buyNewCarTableData.Count > 0)
            {
                // Each recently bought car loses its new flag and the list is emptied, so the new
                // marks last only until this popup closes once.
                for (int i = 0; i < GameManager.Instance.UserData.buyNewCarTableData.Count; i++)
                {
                    GameManager.Instance.UserData.buyNewCarTableData[i].NewCar_ = false;
                }
                GameManager.Instance.UserData.buyNewCarTableData.Clear();
            }

            return base.OnClose();
        }


        #endregion

        #region Private

        private void SetSort()
        {
            // The second argument is passed as true. The sort type is the static value last chosen
            // on the selector.
            cargoList_.SetSort(uSelectSortType.selectType_, true);
        }

        private IEnumerator Init()
        {
            labValue_Total_.text = GameManager.Instance.UserData.CarTableDataList.Count.ToString("#,0");
                

            string _totalInven = Values.MakeString(
                                    new string[] {"[FCCC25FF]",
                                    GameManager.Instance.UserData.GetTotalInvenCount().ToString("#,0")});
            labBtn_Total_.text = string.Format(GameManager.GetString(Constants.STR.Total), _totalInven);
            
			cargoList_.SetLoading(true);

            // The 0.1-second wait lets the loading state appear before the sort type is applied
            // and the panel is built.
            yield return new WaitForSeconds(0.1f);

            sortType_.SetType();

            cargoList_.InitPanel();
        }

        #endregion

        #region Public

        public void OnClick_Material()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY);
        }

        #endregion
    }
}
