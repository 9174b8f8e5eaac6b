/*
 * Shows the material needed to upgrade one part slot of the selected car and previews the car's
 * stats with that slot filled. Its install button appears only when the inventory holds enough of
 * the material. OnOpen stores the slot's type and position and calls Init, which picks the
 * Operation, Control or Tire step data, fills the material widgets, and then runs SetBtnInstall
 * and SetUpgradeState. While the popup is open, Init also re-runs on inventory material changes,
 * and a successful install request closes the popup.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    /////////////////////////////////////////////////////
    /// Description    : 부품 정보 팝업
    /////////////////////////////////////////////////////
    public class uPopupUpgrade_Parts_Info : SubUIBase
    {
        #region Variable

        [SerializeField]    private UISystem.Inventory.uFindMaterialList    materialList_;
        [SerializeField]    private UISystem.Inventory.uMaterialInfo        materialInfo_;
        [SerializeField]    private UISystem.Upgrade.uUpgradeState          upgradeState_;
        [SerializeField]    private GameObject                              objSpecialBox_;
        [SerializeField]    private GameObject                              objBtnInstall_;
        [SerializeField]    private UILabel                                 labInstallMsg_;  
        [SerializeField]    private uWidgetWithLabel                        wwlPrice_;

        /// <summary>
        /// Material item for the current slot. Init sets it before SetBtnInstall reads its ID, and
        /// leaves it unchanged when the part is at max level.
        /// </summary>
        MyData.Data.RV3_ItemTable   itemTable_;
        Value myValue_;

        /// <summary>
        /// Opening arguments: the part type, the slot position, and a callback handed to CloseSubUI
        /// after the upgrade call completes.
        /// </summary>
        public class Value : UIValueBase
        {
            public ePartsType                   type_;
            public MyData.Data.ePartsPostion    position_;
            public DelegateBool                 callback_;

            public Value(ePartsType _type, MyData.Data.ePartsPostion _position, DelegateBool _callback)
            {
                type_ = _type;
                position_ = _position;
                callback_ = _callback;
            }
        }

        #endregion
        #region Function

        // UI타입
        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_UPGRADE_PARTS_INFO; }

        // 열기
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            // Subscribed so that later inventory changes re-run Init and the install button can
            // appear once enough material arrives. OnClose removes the handler; without that, a
            // closed popup would keep refreshing.
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials += Init;

            myValue_ = (Value)_value;
            Init();

            return base.OnOpen(_value);
        }

        // 재오픈
        public override IEnumerator OnReopen() { Init(); return base.OnReopen(); }

        // 닫기
        public override IEnumerator OnClose()
        { 
            Revolt3.GameManager.Instance.UserData.OnChangeInventoryMaterials -= Init;
            
            return base.OnClose(); 
        }

        // 부모 UI 숨기기 여부 체크
        public override bool IsHideParentUI() { return true; }
        
        // 초기화
        private void Init()
        {
            Revolt3.Car.BaseStep stepData;
            Revolt3.Car.CarTableData carTable = Revolt3.GameManager.Instance.UserData.SelectedCarTableData;

            int useStat = 0;

            if(myValue_.type_ == ePartsType.Operation)
            {
                useStat = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.OperationStepData.GetMaterialCost(myValue_.position_);
                stepData = carTable.OperationStepData;
            }
            else if(myValue_.type_ == ePartsType.Control)
            {
                useStat = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.ControlStepData.GetMaterialCost(myValue_.position_);
                stepData = carTable.ControlStepData;
            }
            else
            {
                useStat = Revolt3.GameManager.Instance.UserData.SelectedCarTableData.TireStepData.GetMaterialCost(myValue_.position_);
                stepData = carTable.TireStepData;
            }

            // 최대 레벨
            if(stepData.Step == Revolt3.Constants.GlobalWeight_INT.PartsMaxLevel)
            {
                materialList_.Set(null);
                materialInfo_.Set(null, 0);
                upgradeState_.Set(Revolt3.GameManager.Instance.UserData.SelectedCarTableData, false);
                objBtnInstall_.SetActive(false);
                return;
            }

            itemTable_ = stepData.GetMaterialType(myValue_.position_);

            // 특수 부품인지 체크
            if(myValue_.position_ == MyData.Data.ePartsPostion.JumpParts)
            {
                objSpecialBox_.SetActive(true);
                labInstallMsg_.text = Revolt3.Constants.STR.StepUpParts_Special;
            }
            else 
            {
                objSpecialBox_.SetActive(false);
                labInstallMsg_.text = Revolt3.Constants.STR.StepUpParts_Normal;
            }
            
            materialList_.Set(itemTable_);
            materialInfo_.Set(itemTable_, useStat);
            // SetBtnInstall must run after itemTable_ is set above, since SetInstallInfo reads its
            // ID.
            SetBtnInstall();
            SetUpgradeState();
        }

        // 강화 상태 표시
        void SetUpgradeState()
        {
            Revolt3.Car.CarTableData carTable = Revolt3.GameManager.Instance.UserData.SelectedCarTableData;

            // The clones keep the car's real step arrays unchanged while this popup's slot is
            // marked as 1 to preview the stats.
            int[] operation = (int[])carTable.operationStep.Clone();
            int[] control = (int[])carTable.controlStep.Clone();
            int[] tire = (int[])carTable.tireStep.Clone();

            if(myValue_.type_ == ePartsType.Operation)
            {
                // Positions are treated as one-based, so a position with value 3 marks index 2.
                int idx = (int)myValue_.position_ - 1;
                operation[idx] = 1;
            }
            else if(myValue_.type_ == ePartsType.Control)
            {
                int idx = (int)myValue_.position_ - 1;
                control[idx] = 1;
            }
            else
            {
                int idx = (int)myValue_.position_ - 1;
                tire[idx] = 1;
            }

            // Stats are computed from the car's current levels with the modified arrays, so the
            // result shows the car as if this slot were filled.
            Revolt3.Car.UIState state = carTable.GetStat(carTable.OperationLV, operation, carTable.ControlLV, control, carTable.TireLV, tire, carTable.UpgradeLV);

            upgradeState_.Set(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce, state, carTable.GetMaxStat());

        }

        // 장착 버튼 세팅
        void SetBtnInstall()
        {
            int idx = (int)myValue_.position_ - 1;
            
            Revolt3.Car.CarTableData carTable = Revolt3.GameManager.Instance.UserData.SelectedCarTableData;
            bool isMaxStep = false;
            bool isInstall = false;

            
            if(myValue_.type_ == ePartsType.Operation)
            {
                // A nonzero entry for this slot counts as max step. In that case both the install
                // button and the message are hidden, and SetInstallInfo is skipped, so the price
                // label is not updated.
                if(carTable.operationStep[idx] != 0)
                    isMaxStep = true;
                else
                    isInstall = SetInstallInfo(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.OperationStepData);
            }
            else if(myValue_.type_ == ePartsType.Control)
            {
                if(carTable.controlStep[idx] != 0)
                    isMaxStep = true;
                else
                    isInstall = SetInstallInfo(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.ControlStepData);
            }
            else
            {
                if(carTable.tireStep[idx] != 0)
                    isMaxStep = true;
                else
                    isInstall = SetInstallInfo(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.TireStepData);
            }

            if(isMaxStep)
            {
                objBtnInstall_.SetActive(false);
                labInstallMsg_.cachedGameObject.SetActive(false);
            }
            else
            {
                // Only one of the two shows: the button when there is enough material, the message
                // otherwise.
                objBtnInstall_.SetActive(isInstall);
                labInstallMsg_.cachedGameObject.SetActive(!isInstall);
            }
        }

        // 장착 정보 세팅 - 설치 가능여부 반환
        private bool SetInstallInfo(Revolt3.Car.BaseStep _stepData)
        {
            int have = 0;
            int need = 0;

            // The coin cost is shown with thousands separators, so 12500 becomes 12,500.
            wwlPrice_.text_ = _stepData.GetCoinCost(myValue_.position_).ToString("#,0");
            need = _stepData.GetMaterialCost(myValue_.position_);
            have = Revolt3.GameManager.Instance.UserData.GetInvenCount(itemTable_.ID);
            
            // Enough material means the count held is at least the cost. With 3 held and 5 needed
            // this returns false, and equal counts pass.
            return (have >= need);
        }
        #endregion
        #region Event

        // 설치
        public void OnClick_Install()
        {
            int lv;

            if(myValue_.type_ == ePartsType.Operation)
                lv = Revolt3.GameManager.Instance.UserData.SelectedCarOperationLV;
            else if(myValue_.type_ == ePartsType.Control)
                lv = Revolt3.GameManager.Instance.UserData.SelectedCarControlLV;
            else
                lv = Revolt3.GameManager.Instance.UserData.SelectedCarTireLV;

            // The slot index is sent zero-based, the same position minus one used for the step
            // arrays.
            Revolt3.NetworkManager.Instance.CarUpgrade(Revolt3.GameManager.Instance.UserData.SelectedCarTableData.CarJointID, lv, (int)myValue_.position_ - 1, myValue_.type_, UpgradeSuccess);
        }

        private void UpgradeSuccess()
        {
            // Passed to CarUpgrade as its completion callback. It closes this popup and hands the
            // opening value's callback to CloseSubUI.
            UIManager.Instance.CloseSubUI(myValue_.callback_, true, 1);
            
        }


        #endregion
    }
}
