/*
 * Confirms a switch from the selected car to another owned car. OnOpen resolves the target from
 * the joint id in the Value and shows the old and new cars side by side. Confirm sends the
 * selection to the server, and the popup closes as soon as the request is sent. A successful reply
 * is acted on only while the main car view exists: it updates the selected joint, puts any open
 * cargo list into loading and asks the main car view to change, passing on the caller's callback.
 */
using System.Collections.Generic;
using UISystem.Cargo;
using UnityEngine;
using Revolt3;
using Revolt3.Car;
using Revolt3.UI;

namespace UISystem
{
    public class uPopupCargo_Change : SubUIBase
    {
        [SerializeField] private uCarChangeItem itemOld_;
        [SerializeField] private uCarChangeItem itemNew_;
        [SerializeField] private UILabel        labMsg_;

        private Value       myValue_;

        private CarTableData newCarTable_;


        #region Public SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_POPUP_CARGO_CHANGE;
        }

        public override System.Collections.IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value) _value;

            // The target's table comes from the player's owned cars, looked up by joint id. Its
            // body name also feeds the message below.
            newCarTable_ = GameManager.Instance.UserData.GetHaveCarTable(myValue_.changeCarJoint_);

            itemOld_.Set(GameManager.Instance.UserData.SelectedCarTableData);
            itemNew_.Set(GameManager.Instance.UserData.SelectedCarTableData, newCarTable_);

            labMsg_.text = string.Format(Constants.STR.CarChange, GameManager.GetString(newCarTable_.BodyTable.CarBodyName));

            return base.OnOpen(_value);
        }

        #endregion


        #region Public

        public void OnClick_Confirm()
        {
            // The reply handler reads myValue_ at the time it runs, not at the time the request is
            // sent.
            NetworkManager.Instance.CarSelect(newCarTable_.CarJointID, _change =>
                {
                    // 교체가 정상적으로 성공했을 때만 차량을 교체한다.
                    if(_change && UIMainCar.Ins != null)
                    {
                        GameManager.Instance.UserData.SelectedMyCarJoint = myValue_.changeCarJoint_;
                        if (uCargoList.Instance != null)
                        {
                            uCargoList.Instance.SetLoading(true);
                        }
                        UIMainCar.Ins.ChangeCar(myValue_.callback_);
                    }
                });

            OnBtnClose();
        }

        public void OnClick_Cancle()
        {
            OnBtnClose();
        }

        #endregion


        public class Value : UIValueBase
        {
            public int changeCarJoint_;
            public DelegateDefault callback_;

            public Value(int _changeCarJoint, DelegateDefault _callback)
            {
                changeCarJoint_ = _changeCarJoint;
                callback_= _callback;
            }
        }
    }
}
