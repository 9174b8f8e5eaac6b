/*
 * Finds the owned car with the highest use count and shows its body name, that count and its icon;
 * Start runs this once, and Set can be called again to refresh.
 */
using UnityEngine;
using Revolt3;
using static Revolt3.User.Data;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 자주 탄 차량
    /// </summary>
    public class uFavoriteCar : MonoBehaviour
    {
        [SerializeField]
        private UILabel labName_;
        [SerializeField]
        private UILabel labCount_;
        [SerializeField]
        private MyUITexture carIcon_;

        void Start()
        {
            Set();
        }

        public void Set()
        {
            int count = 0;
            int carIndex = 0;
            // Strict greater-than keeps the earliest car on a tie; if no car has a count above
            // zero, index 0 is shown with a count of 0.
            for (int i = 0; i < GameManager.Instance.UserData.CarTableDataList.Count; i++)
            {
                if (GameManager.Instance.UserData.CarTableDataList[i].useQty > count)
                {
                    count = GameManager.Instance.UserData.CarTableDataList[i].useQty;
                    carIndex = i;
                }
            }

            labName_.text = GameManager.GetString(GameManager.Instance.UserData.CarTableDataList[carIndex].BodyTable.CarBodyName);
            labCount_.text = string.Format(Revolt3.Constants.STR.RaceCount, count);

            BundleMgr.Ins.LoadCarIcon(carIcon_,
                                      GameManager.Instance.UserData.CarTableDataList[carIndex].BodyTable.CarBodyIcon);
        }
    }
}
