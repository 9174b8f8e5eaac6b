/*
 * Step-up popup for one part type (operation, control or tire) of the selected car. Init shows the
 * part's step, the materials gathered toward the next step, and a preview of the car's stats after
 * the step-up. It reruns when the selected car changes, while subscribed between OnOpen and
 * OnClose, and when a material item calls the callback it is given. OnClick_StepUp sends the
 * upgrade request. On success, StepUpComplete refreshes the upgrade screen's item and the main
 * car, then CorStepUpAnimation hides the UI, plays the part's car animation, restores the UI and
 * flashes a step-up effect; escape is ignored while this runs.
 */
using Revolt3;
using System.Collections;
using UISystem.Upgrade;
using UnityEngine;
using Car = Revolt3.Car;
using UI = Revolt3.UI;

namespace UISystem
{
    public class uPopupUpgrade_Parts : SubUIBase
    {
        public class Value : UIValueBase
        {
            public ePartsType type_;
            public Value(ePartsType _type) { type_ = _type; }
        }

        [SerializeField]    private uPartsInfo partsInfo_ = null;
        [SerializeField]    private uMaterialItem[] item_ = null;
        [SerializeField]    private uUpgradeState stepupState_ = null;

        [SerializeField]    private GameObject objStep_ = null;
        [SerializeField]    private GameObject objMaxStep_ = null;
        [SerializeField]    private GameObject objStepUpMsg_ = null;
        [SerializeField]    private GameObject objBtnStepUp_ = null;
        [SerializeField]    private uWidgetWithLabel wwlPrice_ = null;
        [SerializeField]    private GameObject objEF_Stepup_ = null;

        private ePartsType myType_;

        #region private 
        /// <summary>
        /// Sum of the first three step-array entries for the current part; compared with
        /// maxStepCount_ to decide whether the step-up button appears.
        /// </summary>
        private int stepValue_;
        private int maxStepCount_;
        private bool maxLevel_;
        private bool _isPlayStepUpAni;
        #endregion


        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_UPGRADE_PARTS; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myType_ = ((Value)_value).type_;
            // Must be paired with the removal in OnClose, or the closed popup would keep receiving
            // car changes.
            GameManager.Instance.UserData.onChangeSelectedMyCar += Init;
            Init();

            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            GameManager.Instance.UserData.onChangeSelectedMyCar -= Init;
            return base.OnClose();
        }

        public override void OnKeyEscape()
        {
            // 스텝업 애니 중에 빠져나가지 못하도록
            if (_isPlayStepUpAni) return;
            base.OnKeyEscape();
        }

        private void Init()
        {
            // Reset first because SetPartInfo adds to it rather than assigning.
            stepValue_ = 0;
            partsInfo_.Set(myType_);

            Car.CarTableData tempData = GameManager.Instance.UserData.SelectedCarTableData;
            int _operFuture = tempData.OperationLV;
            // Copies, so the preview below can replace one part's steps without changing the car's
            // own arrays.
            int[] _operTemp = (int[])tempData.operationStep.Clone();
            int _ctrlFuture = tempData.ControlLV;
            int[] _ctrlTemp = (int[])tempData.controlStep.Clone();
            int _tireFuture = tempData.TireLV;
            int[] _tireTemp = (int[])tempData.tireStep.Clone();


            if (myType_ == ePartsType.Oper)
            {

                Debug.Log("OperationLV " + tempData.operationLevel);
                SetPartInfo(tempData.OperationStepData, tempData.operationStep);
                // Below max level, the preview treats this part as advanced to NextID with a
                // fresh, zeroed step array.
                if (!maxLevel_)
                {
                    _operTemp = new int[4];
                    _operFuture = tempData.OperationStepData.NextID;
                }
            }
            else if (myType_ == ePartsType.Control)
            {

                Debug.Log("ControlLV " + tempData.controlLevel);
                SetPartInfo(tempData.ControlStepData, tempData.controlStep);
                if (!maxLevel_)
                {
                    _ctrlTemp = new int[4];
                    _ctrlFuture = tempData.ControlStepData.NextID;
                }
            }
            else
            {

                Debug.Log("TireLV " + tempData.tireLevel);
                SetPartInfo(tempData.TireStepData, tempData.tireStep);
                if (!maxLevel_)
                {
                    _tireTemp = new int[4];
                    _tireFuture = tempData.TireStepData.NextID;
                }
            }

            // Stats the car would have with the previewed part values; the other two parts keep
            // their current level and steps.
            Car.UIState _futurePart = tempData.GetStat(_operFuture, _operTemp, _ctrlFuture, _ctrlTemp, _tireFuture, _tireTemp, tempData.UpgradeLV);

            objMaxStep_.SetActive(maxLevel_);
            objStep_.SetActive(!maxLevel_);
            // Example: steps [1,1,0] and MaxStepCount 3 give 2 < 3, so the button is hidden and
            // the message shown; [1,1,1] gives 3 and shows the button.
            if (stepValue_ < maxStepCount_)
            {
                objBtnStepUp_.SetActive(false);
                objStepUpMsg_.SetActive(true);
                stepupState_.SetUpgradePartStat(tempData.MajorStatWithReinforce, _futurePart, tempData.GetMaxStat());
            }
            else
            {
                objBtnStepUp_.SetActive(true);
                objStepUpMsg_.SetActive(false);
                stepupState_.Set(tempData.MajorStatWithReinforce, _futurePart, tempData.GetMaxStat());
            }


            // At max level the material items are not set up.
            if (maxLevel_) return;
            
            for (int i = 0; i < item_.Length; i++)
            {
                item_[i].Set(myType_, Init);
                // Each item is told whether the step-up button is currently showing.
                item_[i].SetStepUpReady(objBtnStepUp_.activeSelf);
            }
        }

        private void SetPartInfo(Car.BaseStep _stepData, int[] _stepInfo)
        {
            partsInfo_.SetStep(_stepData.Step, _stepData.NextStep);

            // Reaching PartsMaxLevel sets maxLevel_; stepValue_, maxStepCount_ and the price are
            // then left as they were.
            if (_stepData.Step == Constants.GlobalWeight_INT.PartsMaxLevel)
            {
                maxLevel_ = true;
            }
            else
            {
                maxLevel_ = false;

                for (int i = 0; i < 3; i++)
                {
                    stepValue_ += _stepInfo[i];
                }

                maxStepCount_ = _stepData.MaxStepCount;
                // The format " #,0" adds a leading space and group separators, so 12500 becomes "
                // 12,500".
                wwlPrice_.text_ = _stepData.StepUpCost.ToString(" #,0");
            }
        }

        public void OnClick_StepUp()
        {
            int step;
            if (myType_ == ePartsType.Oper) {
                step = GameManager.Instance.UserData.SelectedCarOperationLV; } else if (myType_ == ePartsType.Control) {
                step = GameManager.Instance.UserData.SelectedCarControlLV; } else {
                step = GameManager.Instance.UserData.SelectedCarTireLV; }

            // Sends the selected car's current level for this part type; StepUpComplete runs as
            // the callback.
            NetworkManager.Instance.CarUpgrade(GameManager.Instance.UserData.SelectedCarTableData.CarJointID, step, -1, myType_, StepUpComplete);
        }

        /// <summary>
        /// Refreshes the upgrade screen's item for this part when it exists, and the main car's
        /// data. It then starts CorStepUpAnimation through CoroutineMgr rather than this component,
        /// because the animation deactivates this GameObject, which would stop a coroutine started
        /// on it.
        /// </summary>
        void StepUpComplete()
        {
            if(myType_ == ePartsType.Oper)
            {
                if(uUpgrade.OperationItem_ != null)
                    uUpgrade.OperationItem_.Init();
            }
            else if(myType_ == ePartsType.Control)
            {
                if (uUpgrade.ControlItem_ != null)
                    uUpgrade.ControlItem_.Init();
            }
            else
            {
                if (uUpgrade.TireItem_ != null)
                    uUpgrade.TireItem_.Init();
            }

            // 스탯업 되면 보유중인 차에 스텍업 된 내용을 반영
            if (UI.UIMainCar.Ins != null)
                UI.UIMainCar.Ins.UpdateCarTableData();

            // 스텝업 애니메이션 플레이
            CoroutineMgr.StartCoroutine(CorStepUpAnimation());
        }

        IEnumerator CorStepUpAnimation()
        {
            // Blocks OnKeyEscape until the effect is shown at the end.
            _isPlayStepUpAni = true;
            // 스탯 업 애니메이션
            UI.UIMainCar.Ins.SetCarPos_UpgradeAni();
            UI.UIMainCar.Ins.SetCarCamView(true);
            // The popup, upgrade screen and sub UI background are hidden only when the upgrade
            // screen exists; otherwise they stay visible during the animation.
            if (uUpgrade.UI_ != null)
            {
                gameObject.SetActive(false);
                uUpgrade.UI_.SetActive(false);
                UIManager.Instance.SetActive_SubUIBg(false);
            }
            
            // Refreshes the stats for the new step while the popup is hidden, so it reappears up
            // to date.
            Init(); // 정보 갱신
            yield return new WaitForEndOfFrame();
            // Set by the animation's completion callback; the loop below polls it once per frame.
            bool _waitAni = false;
            if (myType_ == ePartsType.Oper)
            {
                UI.UIMainCar.Ins.PlayAni_Operation(() =>
                {
                    _waitAni = true;
                });
            }
            else if (myType_ == ePartsType.Control)
            {
                UI.UIMainCar.Ins.PlayAni_Control(() =>
                {
                    _waitAni = true;
                });
            }
            else
            {
                UI.UIMainCar.Ins.PlayAni_Tire(() =>
                {
                    _waitAni = true;
                });
            }

            while (!_waitAni)
                yield return new WaitForEndOfFrame();

            yield return new WaitForEndOfFrame();
            if (uUpgrade.UI_ != null)
            {
                gameObject.SetActive(true);
                uUpgrade.UI_.SetActive(true);
                UIManager.Instance.SetActive_SubUIBg(true);
            }
            // Returns the car to its upgrade-screen position and normal camera.
            UI.UIMainCar.Ins.SetCarPos(eMainUI.MU_UPGRADE);
            UI.UIMainCar.Ins.SetCarCamView(false);
            
            yield return new WaitForEndOfFrame();
            MyTweenAlpha.TotalReset();
            objEF_Stepup_.SetActive(true);
            // The effect is switched off one second later by EF_StepUpOff, called by name.
            Invoke("EF_StepUpOff", 1f);
            _isPlayStepUpAni = false;
        }

        void EF_StepUpOff()
        {
            objEF_Stepup_.SetActive(false);
        }
    }
}
