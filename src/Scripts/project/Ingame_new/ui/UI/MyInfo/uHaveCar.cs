/*
 * Counts the player's cars by body type and writes the three totals into their labels, once on
 * Start and again whenever Set is called.
 */
using UnityEngine;
using Revolt3;
using static Revolt3.User.Data;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 보유 차량
    /// </summary>
    public class uHaveCar : MonoBehaviour
    {
        [SerializeField]
        private UILabel labOnroad_;
        [SerializeField]
        private UILabel labMonster_;
        [SerializeField]
        private UILabel labBuggy_;

        void Start()
        {
            Set();
        }

        public void Set()
        {
            int countOnroad = 0;
            int countMonster = 0;
            int countBuggy = 0;

            // Every car lands in exactly one bucket: Onroad and Monster are tested by name, and
            // every other body type is added to the buggy count, so the three totals always sum to
            // the list size.
            for (int i = 0; i < GameManager.Instance.UserData.CarTableDataList.Count; i++)
            {
                if (GameManager.Instance.UserData.CarTableDataList[i].BodyTable.BodyType == MyData.Data.eBodyType.Onroad)
                {
                    countOnroad++;
                }
                else if (GameManager.Instance.UserData.CarTableDataList[i].BodyTable.BodyType == MyData.Data.eBodyType.Monster)
                {
                    countMonster++;
                }
                else
                {
                    countBuggy++;
                }
            }

            labOnroad_.text = string.Format(Revolt3.Constants.STR.CarCount, countOnroad);
            labMonster_.text = string.Format(Revolt3.Constants.STR.CarCount, countMonster);
            labBuggy_.text = string.Format(Revolt3.Constants.STR.CarCount, countBuggy);
        }
    }
}
