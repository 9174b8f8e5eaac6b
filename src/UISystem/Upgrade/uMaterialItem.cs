/*
 * One material slot on the part upgrade screen for the selected car. Set stores the part type and
 * a refresh callback. Init then reads that type's step data and install flag for this slot, picks
 * the material and cost, and shows the slot either disabled or enabled with icon, stars, cost and
 * an upgrade hint. Clicking opens the parts info popup with Reset as its result callback. Reset
 * runs the owner's callback and, after a successful upgrade, plays a scale tween followed by a
 * timed part-up effect.
 */
using MyData.Data;
using Revolt3;
using Revolt3.Car;
using static Revolt3.Constants;
using UnityEngine;

namespace UISystem.Upgrade
{
    public class uMaterialItem : MonoBehaviour
    {
        #region Inspector

        [SerializeField]
        ePartsPostion position_;

        [SerializeField]
        Btn_Active_NGUIEvent btn_;

        [SerializeField]
        GameObject objUpdate_;
        [SerializeField]
        GameObject objStepUpReady_;

        [SerializeField]
        UISprite[] box_;

        [SerializeField]
        GameObject objItemLock_;

        [SerializeField]
        UISprite iconMaterial_;
        
        [SerializeField]
        uClassStar star_;

        [SerializeField]
        uWidgetWithLabel blabCount_;

        [SerializeField]
        TweenScale tw_Scale_EF;

        [SerializeField]
        GameObject objEF_PartUp_;

        [SerializeField]
        Color enableColor_;

        [SerializeField]
        Color notInstallColor_;
        #endregion

        RV3_ItemTable itemTable_;

        ePartsType type_;

        DelegateDefault callback_;

        /// <summary>
        /// Set by Init from the car's step arrays; SetStepUpReady relies on it, so Init must run
        /// first.
        /// </summary>
        bool itemInstall_ = false;

        //  재료 아이콘 크기변경
        Vector3 materialScale_ = new Vector3(0.5f, 0.5f, 0.5f);

        #region Methods
        public void Set(ePartsType _type, DelegateDefault _callback)
        {
            type_ = _type;

            callback_ = _callback;

            Init();
        }

        public void SetStepUpReady(bool _ready)
        {
            // A part that is not installed never shows the step-up ready marker, whatever the
            // caller passes.
            if (itemInstall_ == false)
                _ready = false;

            objStepUpReady_.SetActive(_ready);
        }

        void Init()
        {
            int _materialCost = 0;

            int _nowStep = 0;

            itemInstall_ = false;
            // The position enum is offset by one to index the per-part step arrays, so the
            // position with value 1 maps to slot 0.
            int _partsIndex = (int)position_ - 1;
            BaseStep _step;
            CarTableData _carTable = GameManager.Instance.UserData.SelectedCarTableData;

            if (type_ == ePartsType.Operation)
            {
                _step = _carTable.OperationStepData;
                // A step-array value of exactly 1 marks the part at this position as installed.
                if (_carTable.operationStep[_partsIndex] == 1)
                    itemInstall_ = true;
            }
            else if (type_ == ePartsType.Control)
            {
                _step = _carTable.ControlStepData;
                if (_carTable.controlStep[_partsIndex] == 1)
                    itemInstall_ = true;
            }
            else
            {
                _step = _carTable.TireStepData;
                if (_carTable.tireStep[_partsIndex] == 1)
                    itemInstall_ = true;
            }

            _materialCost = _step.GetMaterialCost(position_);
            _nowStep = _step.Step;

            itemTable_ = _step.GetMaterialType(position_);

            //  Default State
            objUpdate_.SetActive(false);


            // The upgrade hint is cleared just above and is turned back on only by ItemEnable, for
            // an uninstalled part.
            if (CheckDisable(_nowStep))
                ItemDisable();
            else
                ItemEnable(_materialCost);
        }

        bool CheckDisable(int _nowStep)
        {
            // The lock icon is cleared on every check and shown only in the jump-part case below.
            objItemLock_.SetActive(false);

            if (itemTable_ == null)
                return true;

            // At the max level there is nothing left to upgrade. Jump parts lock one step earlier;
            // with a max of 10 they lock from step 9.
            if (_nowStep >= GlobalWeight_INT.PartsMaxLevel)
                return true;

            //  Preview 레벨에서 점프 파츠인 경우
            if (position_ == ePartsPostion.JumpParts && _nowStep >= GlobalWeight_INT.PartsMaxLevel - 1)
            {
                objItemLock_.SetActive(true);
                return true;
            }

            return false;
        }

        void ItemEnable(int _materialCost)
        {
            btn_.Enable();

            iconMaterial_.cachedGameObject.SetActive(true);
            blabCount_.SetActive(true);

            iconMaterial_.spriteName = itemTable_.MaterialIcon;
            iconMaterial_.MakePixelPerfect();
            iconMaterial_.cachedTransform.localScale = materialScale_;

            star_.Set(itemTable_.MaterialGrade);

            if (itemInstall_ == true)
            {
                iconMaterial_.color = Values.white_;
                star_.SetColor(Values.white_);
            }
            else
            {
                iconMaterial_.color = notInstallColor_;
                star_.SetColor(notInstallColor_);

                // The hint appears only when the inventory holds at least the cost; for example, 5
                // owned against a cost of 5 shows it.
                if (GameManager.Instance.UserData.GetInvenCount(itemTable_.ID) >= _materialCost)
                    objUpdate_.SetActive(true);
            }

            blabCount_.text_ = _materialCost.ToString();

            SetBoxColor(enableColor_);
        }

        void ItemDisable()
        {
            star_.Set(0);

            iconMaterial_.cachedGameObject.SetActive(false);
            blabCount_.gameObject.SetActive(false);

            btn_.Disable();

            SetBoxColor(notInstallColor_);
        }

        void SetBoxColor(Color _color)
        {
            for (int i = 0; i < box_.Length; i++)
                box_[i].color = _color;
        }

        void Reset(bool _IsUpgrade)
        {
            // The owner's callback runs on every close, successful or not, before any effect
            // starts.
            callback_();

            //  업그레이드에 성공했을 경우
            if(_IsUpgrade)
            {
                tw_Scale_EF.ResetToBeginning();
                tw_Scale_EF.PlayForward();

                // Invoke finds methods by name, so renaming Play_EFStepUp or EF_StepUpOff silently
                // stops the effect. The effect starts halfway through the tween, 0.25 s into a 0.5
                // s tween, and stays on for 1 s.
                Invoke("Play_EFStepUp", tw_Scale_EF.duration * 0.5f );
            }
        }
        public void Play_EFStepUp()
        {
            objEF_PartUp_.SetActive(true);

            Invoke("EF_StepUpOff", 1);
        }
        void EF_StepUpOff()
        {
            objEF_PartUp_.SetActive(false);
        }
        #endregion

        #region Event
        public void OnClick_Item()
        {
            uPopupUpgrade_Parts_Info.Value _val = new uPopupUpgrade_Parts_Info.Value(type_, position_, Reset);
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_UPGRADE_PARTS_INFO, _val);
        }
        #endregion
    }
}
