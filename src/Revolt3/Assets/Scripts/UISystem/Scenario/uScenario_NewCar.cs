/*
 * Shows a new-car scenario line: on open it looks up the owned car by joint ID, fills the speaker
 * and talk from the new-car scenario row, and reports the owned-car count to an achievement. On
 * close it replaces the value's callback with one that opens the showroom. It then closes itself
 * while opening the new-car effect popup with the same value.
 */
using UnityEngine;
using System.Collections;

using MyData.Data;
using Revolt3;

namespace UISystem
{
    public class uScenario_NewCar : SubUIBase
    {
        #region Variable
        [SerializeField]    UILabel         name_;
        [SerializeField]    UILabel         talk_;

        RV3_ScenarioTable   scenarioData_;      // 시나리오 정보

        NewCarValue myValue_;
        #endregion
        #region Function

        public override eSubUI  GetUIType() { return eSubUI.SU_SCENARIO_NEWCAR; }   // 타입 반환

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (NewCarValue)_value;
            GameManager.Instance.IsAutoNewCarOff = true;
            Revolt3.Car.CarTableData carTable = GameManager.Instance.UserData.GetHaveCarTable(myValue_.jointID_);

            scenarioData_ = DataManager.GetRV3_ScenarioTable(Constants.ScenarioID_NewCar, 1);

            name_.text = scenarioData_.CharName.ToString();
            // In the talk text, {0} receives the string for the car body name and {1} the body
            // type name in upper case.
            talk_.text = string.Format(scenarioData_.Talk, GameManager.GetString(carTable.BodyTable.CarBodyName), carTable.BodyTable.BodyType.ToString().ToUpper());
            
            NativeServiceMgr.Instance.SetAchieve_Car(GameManager.Instance.UserData.CarTableDataList.Count);

            return base.OnOpen(_value); 
        }

        public void OnClick_Yes()
        {
            OnBtnClose();
        }


        public override void OnBtnClose()
        {
            // Any callback given by the opener is overwritten here, so only opening the showroom
            // remains.
            myValue_.callback_ = () =>
            {
                UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM, myValue_);
            };

            OpenSubUIValue open = new OpenSubUIValue(eSubUI.SU_EFFECT_NEWCAR, myValue_);
            UIManager.Instance.CloseSubUI(1, open);
        }

        #endregion
    }

    public class NewCarValue : UIValueBase
    {
        public bool isNewCar_;
        public int jointID_;
        public DelegateDefault callback_;

        public NewCarValue(bool _isNewCar, int _jointID, DelegateDefault _callback = null)
        {
            isNewCar_ = _isNewCar;
            jointID_ = _jointID;
            callback_ = _callback;
        }
    }
}
