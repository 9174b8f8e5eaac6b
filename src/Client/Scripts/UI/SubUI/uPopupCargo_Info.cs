/*
 * Shows a car's kit piece and where its materials come from, and decides whether a class-up or a
 * new-car build is available from the inventory counts. OnOpen subscribes Init to the
 * inventory-change event, so the display is recomputed whenever materials change, and OnClose
 * removes that subscription. Init sends owned cars through SetBtn_ClassUp and other cars through
 * SetBtn_NewCar, then passes the resulting button flag to pieceInfo_. Both click handlers preload
 * an effect UI, send a network request and open the follow-up UI inside the request's callback.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
    public class uPopupCargo_Info : SubUIBase
    {
        #region Value
        public class Value : UIValueBase
        {
            public Revolt3.Car.CarTableData carTable_;   //차량 테이블.

            public Value(Revolt3.Car.CarTableData _table)
            {
                carTable_ = _table;
            }
        }
        #endregion;

        #region private variable.
        [SerializeField]
        private UISystem.Cargo.uPieceInfo pieceInfo_ = null;
        [SerializeField]
        private UISystem.Inventory.uFindMaterialList materialList_ = null;
        [SerializeField]
        private GameObject objBtnClassUp_ = null;
        [SerializeField]
        private uWidgetWithLabel wwlPrice_ = null;
        [SerializeField]
        private UILabel labMsg_ = null;
        #endregion;

        #region protected variable.

        #endregion;

        #region public variable.

        #endregion;

        #region private, protected function.

        #endregion;

        #region public function
        private Value myValue_ = null;

        /// <summary>
        /// 현재 SubUI의 타입을 반환.
        /// </summary>
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_CARGO_INFO; }
        /// <summary>
        /// SubUI가 Open했을시 호출 되는 함수.
        /// </summary>
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials += Init;
            // myValue_ must be assigned before Init, because every step of Init reads carTable_.
            myValue_ = (Value)_value;
            Init();
            return base.OnOpen(_value);
        }
        public override IEnumerator OnClose()
        {
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials -= Init;
            return base.OnClose();
        }
        /// <summary>
        /// SubUI가 Open했을시 숨겨야할 Parent UI가 있는지. True면 숨김.
        /// </summary>
        public override bool IsHideParentUI() { return true; }

        private void Init()
        {
            // The kit item is found through the body's CarKitID. The same ID drives the inventory
            // counts in both button methods.
            MyData.Data.RV3_ItemTable tableData = MyData.Data.DataManager.GetRV3_ItemTable(myValue_.carTable_.BodyTable.CarKitID);

            materialList_.Set(tableData);

            Debug.Log("Joint : " + myValue_.carTable_.CarJointID + ", PieceItem : " + tableData.ID + "\nSTEP ID : " + myValue_.carTable_.OperationLV + ", " +
                myValue_.carTable_.ControlLV + ", " + myValue_.carTable_.TireLV);

            // Stays false for cars the user does not own, so pieceInfo_ is told to show no button
            // in that case.
            bool showBtn = false;
            if(Revolt3.GameManager.Instance.UserData.CheckHaveCar(myValue_.carTable_.CarJointID))
            {
                showBtn = SetBtn_ClassUp();
            }
            else
            {
                SetBtn_NewCar();
            }
            pieceInfo_.Set(myValue_.carTable_, showBtn);
        }

        bool SetBtn_ClassUp()
        {
            //최고강화단계.
            int sel_Upgrade = Revolt3.GameManager.Instance.UserData.GetUpgradeLevel(myValue_.carTable_);

            // At or above the body's end grade no upgrade is possible. For example, upgrade level
            // 5 with BodyEndGrade 5 hides the button and returns false.
            if (sel_Upgrade >= myValue_.carTable_.BodyTable.BodyEndGrade)
            {
                //버튼 비활성.
                objBtnClassUp_.gameObject.SetActive(false);

                return false;
            }
            else
            {
                // The button is shown first and may be hidden again below, once the kit count is
                // compared with the cost.
                objBtnClassUp_.gameObject.SetActive(true);
                // The cost row is looked up by the car's UpgradeLV field, not by the sel_Upgrade
                // level read above.
                var upgradeTable =  MyData.Data.DataManager.GetRV3_CarUpgradeTable(myValue_.carTable_.UpgradeLV);
                int haveCount = Revolt3.GameManager.Instance.UserData.GetInvenCount(myValue_.carTable_.BodyTable.CarKitID);
                // "#,0" adds group separators without decimals, so 12500 is shown as "12,500".
                wwlPrice_.text_ = upgradeTable.CarUpgradeCostValue.ToString("#,0");
                //업그레이드 보유 개수
                labMsg_.text = Revolt3.Constants.STR.CarInfo_Upgrade_OpenMsg;

                // Having 12 kits against a CarUpgradeValue of 10 gives true: the button and price
                // are shown and the message is hidden. Having 8 kits gives false: the button and
                // price are hidden and the message is shown.
                bool state = haveCount >= upgradeTable.CarUpgradeValue;

                objBtnClassUp_.SetActive(state);

                wwlPrice_.gameObject.SetActive(state);
                labMsg_.cachedGameObject.SetActive(!state);

                return state;
            }
            
        }

        void SetBtn_NewCar()
        {
            //일단, 버튼은 숨겨.
            objBtnClassUp_.gameObject.SetActive(false);
            //Inventory의 정보를 가져와서 구매 가능여부 계산.
            int sel_invenCount = Revolt3.GameManager.Instance.UserData.GetInvenCount(myValue_.carTable_.BodyTable.CarKitID);

            // The new-car button stays hidden either way. Only the message changes: it is hidden
            // when the owned kits reach CarKitValue and shown otherwise.
            if (sel_invenCount >= myValue_.carTable_.BodyTable.CarKitValue)
            {
                labMsg_.cachedGameObject.SetActive(false);
            }
            else
            {
                //메시지.
                labMsg_.text = Revolt3.Constants.STR.CarInfo_NewCar_OpenMsg;

                labMsg_.cachedGameObject.SetActive(true);
            }

        }

        /// <summary>
        /// ClassUp Button Event.
        /// </summary>
        public void OnClick_ClassUp()
        {
            //애니메이션 끝나고 Success UI를 표시 하여.
            UIManager.Instance.PreLoadSubUI(eSubUI.SU_EFFECT_CLASSUP);
            // The class-up request passes zeros for both numeric arguments and the ClassUp parts
            // type. The effect UI, preloaded just above, opens only when the callback runs.
            Revolt3.NetworkManager.Instance.CarUpgrade(myValue_.carTable_.CarJointID, 0, 0, ePartsType.ClassUp, () =>
            {
                uEffectClassUp.Value value = new uEffectClassUp.Value(myValue_.carTable_.CarJointID);
                UIManager.Instance.OpenSubUI(eSubUI.SU_EFFECT_CLASSUP, value);
            });
        }
        /// <summary>
        /// NewCar Button Event.
        /// </summary>
        public void OnClick_NewCar()
        {
            UIManager.Instance.PreLoadSubUI(eSubUI.SU_EFFECT_NEWCAR);
            // The request is keyed by the body table ID, while the scenario UI opened in the
            // callback receives the car's joint ID.
            Revolt3.NetworkManager.Instance.GetNewCar(myValue_.carTable_.BodyTable.ID, () =>
            {
                NewCarValue value = new NewCarValue(true, myValue_.carTable_.CarJointID, null);
                UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_NEWCAR, value);
            });
        }

        #endregion;
    }
}
