/*
 * Header of the part upgrade panel. Set writes the step title and hands the part type to the
 * upgrade item before initializing it, and SetStep shows the current step and the step it leads
 * to.
 */
using UnityEngine;
using static Revolt3.Constants;
using MyData.Data;

namespace UISystem.Upgrade
{
    public class uPartsInfo : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        uUpgradeItem upgradeItem_;

        [SerializeField]
        uWidgetWithLabel labStep_;
        [SerializeField]
        UILabel labStep_Start_;
        [SerializeField]
        UILabel labStep_End_;
        [SerializeField]
        UILabel labStep_Jump_;
        #endregion

        #region Methods
        public void Set(ePartsType _type)
        {
            labStep_.text_ = STR.Step;

            upgradeItem_.type_ = _type;
            upgradeItem_.Init();
        }

        //  step 정보 설정
        public void SetStep(int _start, int _end)
        {
            labStep_Start_.text = _start.ToString();
            labStep_Jump_.cachedGameObject.SetActive(false);
            labStep_End_.cachedGameObject.SetActive(true);

            // An end of 0, or one past the max, shows "Max" in the start label and hides the end
            // label.
            if (_end > GlobalWeight_INT.PartsMaxLevel || _end == 0)
            {
                labStep_Start_.text = STR.Max;
                labStep_End_.cachedGameObject.SetActive(false);
            }
            else if (_end > _start + 1)
            {
                // A jump over more than one step shows the next step plus the extra count; start 3
                // and end 6 give "4" and "+2".
                int _jump = _end - _start - 1;
                labStep_End_.text = (_start + 1).ToString();
                labStep_Jump_.text = Values.MakeString("+", _jump.ToString());
                labStep_Jump_.cachedGameObject.SetActive(true);
            }
            else
            {
                labStep_End_.text = _end.ToString();
            }
        }

        #endregion
    }
}
