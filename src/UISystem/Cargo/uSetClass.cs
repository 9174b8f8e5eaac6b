/*
 * Sets a car's class icon and a row of upgrade-class icons. The first slot shows the body's
 * starting class, lit. Each following slot shows the next class up and is lit while the user's
 * upgrade level is at least that slot's index.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;
using Revolt3.Car;

namespace UISystem.Cargo
{
    public class uSetClass : MonoBehaviour
    {
        [SerializeField] UISprite iconClass_ = null;
        [SerializeField] UISprite[] iconUpgrade_ = null;

        public void Set(CarTableData _table)
        {
            iconClass_.spriteName = Constants.GetCarClassIcon(_table);

            int uLevel = GameManager.Instance.UserData.GetUpgradeLevel(_table, false);

            string[] classStr = { "d", "c", "b", "a", "s" };

            // For example, BodyStartGrade 2 gives index 1, which is "c", so the slots show c, b, a
            // and onward.
            int startGrade = _table.BodyTable.BodyStartGrade - 1;      //인덱스처리

            iconUpgrade_[0].spriteName = Values.MakeString("icon_", classStr[startGrade], "-class_on");

            for (int i = 1; i < iconUpgrade_.Length; i++)
            {
                string state;

                if (uLevel >= i)
                {
                    state = "on";
                }
                else
                {
                    state = "off";
                }

                iconUpgrade_[i].spriteName = Values.MakeString("icon_", classStr[startGrade + i], "-class_", state);
            }
        }
    }

}
