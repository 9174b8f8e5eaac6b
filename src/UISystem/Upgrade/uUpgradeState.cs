/*
 * Feeds car stats to every compare row in carState_: the current stats with reinforcement, the
 * maximum stats, and optionally the stats the next upgrade level would give.
 */
using Revolt3;
using Revolt3.Car;
using UnityEngine;

namespace UISystem.Upgrade
{
    public class uUpgradeState : MonoBehaviour
    {
        #region Inspector
        [SerializeField]
        uCarStateItem_Compare[] carState_;
        #endregion

        #region Methods
        public void Set(CarTableData _table, bool _upgrade)
        {
            UIState _now = _table.MajorStatWithReinforce;
            UIState _max = _table.GetMaxStat();

            // A preview is shown only when requested and the table names a next level above zero;
            // the next stats reuse the current operation, control and tire levels and steps with
            // that next level. Otherwise the rows compare current against max only.
            if (_upgrade && _table.UpgradeTable.NextLv > 0)
            {
                UIState _next = _table.GetStat(_table.OperationLV, _table.operationStep, _table.ControlLV, _table.controlStep, _table.TireLV, _table.tireStep, _table.UpgradeTable.NextLv);

                for (int i = 0; i < carState_.Length; i++)
                    carState_[i].Set(_now, _next, _max, true);
            }
            else
            {
                for (int i = 0; i < carState_.Length; i++)
                    carState_[i].Set(_now, _max);
            }
        }

        //  파츠업그레이드 스텟 비교
        public void SetUpgradePartStat(UIState _nowStat, UIState _nextStat, UIState _maxStat)
        {
            for (int i = 0; i < carState_.Length; i++)
                carState_[i].SetUpgradePartStat(_nowStat, _nextStat, _maxStat);
        }

        public void Set(UIState _nowStat, UIState _nextStat, UIState _maxStat)
        {
            for (int i = 0; i < carState_.Length; i++)
                carState_[i].Set(_nowStat, _nextStat, _maxStat, true);
        }
        #endregion
    }
}
