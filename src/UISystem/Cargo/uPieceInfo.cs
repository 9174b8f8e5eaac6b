/*
 * Fills a car detail panel with class icons, body type, name, icon, grade color, a
 * collected-pieces counter and stat bars. The counter compares the inventory count of the car's
 * kit ID against a target: the unlock target for unowned cars, or the upgrade target for owned
 * ones. It shows the max text once the upgrade level reaches 2. When _upgrade is set and the table
 * has a next level, each stat bar also gets the stats at that level for comparison.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using Revolt3.Car;

namespace UISystem.Cargo
{
    public class uPieceInfo : MonoBehaviour
    {
        [SerializeField] private UILabel labCarName_ = null;
        [SerializeField] private UISprite carGradeBg_ = null;
        [SerializeField] private MyUITexture iconCar_ = null;
        [SerializeField] private uCarBodyType carBodyType_ = null;
        [SerializeField] private uSetClass setClass_ = null;
        [SerializeField] private uWidgetWithLabel wwlPiecesCount_ = null;
        [SerializeField] private uCarStateItem_Compare[] carState_ = null;

        private readonly int maxCarSize_ = 175;
        public void Set(CarTableData _table, bool _upgrade = false)
        {
            setClass_.Set(_table);
            carBodyType_.Init(_table.BodyTable.BodyType);

            int nowCount = GameManager.Instance.UserData.GetInvenCount(_table.BodyTable.CarKitID);

            if (GameManager.Instance.UserData.CheckHaveCar(_table.CarJointID))
            {
                int upgradeLevel = GameManager.Instance.UserData.GetUpgradeLevel(_table, false);
                // For example, an owned car at level 1 with 7 pieces and a target of 20 shows
                // "7/20"; level 2 or higher shows the max text.
                if (upgradeLevel < 2)
                {
                    wwlPiecesCount_.text_ = Values.MakeString(nowCount.ToString(), "/", _table.UpgradeTable.CarUpgradeValue.ToString());
                }
                else
                {
                    wwlPiecesCount_.text_ = Constants.STR.Max;
                }
            }
            else
            {
                wwlPiecesCount_.text_ = Values.MakeString(nowCount.ToString(), "/", _table.BodyTable.CarKitValue.ToString());
            }

            labCarName_.text = GameManager.GetString(_table.BodyTable.CarBodyName);
            BundleMgr.Ins.LoadCarIcon(iconCar_, _table.BodyTable.CarBodyIcon, null, false);
            // Forces a square 175 by 175 icon, whatever the loaded texture's size.
            iconCar_.height = iconCar_.width = maxCarSize_;
            carGradeBg_.color = Values.CarGradeBgColor[_table.BodyTable.CarGrade];

            UIState majorStat = _table.MajorStatWithReinforce;
            UIState maxStat = _table.GetMaxStat();

            if (_upgrade && _table.UpgradeTable.NextLv > 0)
            {
                // Uses the same operation, control and tire levels and steps as now, with only the
                // upgrade level changed to NextLv.
                UIState nextStat = _table.GetStat(_table.OperationLV, _table.operationStep, _table.ControlLV, _table.controlStep, _table.TireLV, _table.tireStep, _table.UpgradeTable.NextLv);

                for (int i = 0; i < carState_.Length; i++)
                {
                    carState_[i].Set(majorStat, nextStat, maxStat, true);
                }
            }
            else
            {
                for (int i = 0; i < carState_.Length; i++)
                {
                    carState_[i].Set(majorStat, maxStat);
                }
            }
        }
    }
}
