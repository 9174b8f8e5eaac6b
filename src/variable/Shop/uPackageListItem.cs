using UnityEngine;

#if NO_DEBUG
using Debug = Revolt3.Debug_Log;
#endif

namespace UISystem.Shop
{
    public class uPackageListItem : MonoBehaviour
    {
        [SerializeField]
        protected Revolt3.UI.Card.BackBG Front;
        [SerializeField]
        private Revolt3.UI.Card.Car CarInfo;
        [SerializeField]
        private Revolt3.UI.Card.Item ItemInfo;
        [SerializeField]
        private Revolt3.UI.Card.uCostReward CostInfo;

        public void Init(int _itemID, int _count)
        {
            CostInfo.Hide();
            var itemTable = MyData.Data.DataManager.GetRV3_ItemTable(_itemID);
            if (itemTable == null)
            {
                Debug.Log("PackageListItem : " + _itemID + " is null");
                gameObject.SetActive(false);
                return;
            }

            Front.Set(Revolt3.UI.Card.eTYPE.Standard, Revolt3.UI.Card.BackBG.eSHADOW_TYPE.UI);
            if (itemTable.MaterialType != MyData.Data.eMaterialType.Piece)
            {
                CarInfo.Hide();
                ItemInfo.Set(itemTable, _count);
            }
            else if (itemTable.MaterialType == MyData.Data.eMaterialType.Piece)
            {
                ItemInfo.Hide();
                CarInfo.Set(itemTable, _count);
            }
        }

        public void Init(int _coinValue)
        {
            CarInfo.Hide();
            ItemInfo.Hide();

            Front.Set(Revolt3.UI.Card.eTYPE.Standard, Revolt3.UI.Card.BackBG.eSHADOW_TYPE.UI);
            CostInfo.Set(MyData.Data.eRewardType.Coin, _coinValue);
        }
    }
}
