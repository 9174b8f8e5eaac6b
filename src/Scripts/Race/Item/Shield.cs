/*
 * Implements the shield item. SetLevel loads the buff time, count and torque stats, and Use spends
 * one count, plays the shield sound and passes those stats to the car's UseShieldItem.
 */
using Revolt3.Library;
using Revolt3.Car;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class Shield : Base
    {
        public struct TableData
        {
            public float buffTime; // 攻撃判定の増減値
            public int count;      // 攻撃判定の回数
            public float torgue; // 減速率
        }

        private TableData data_;

        public Shield()
        {
            Type = TYPE.Shield;
            SetLevel(0);
        }

        /// <summary>
        /// アイテムレベルの設定
        /// </summary>
        /// <param name="_Lv"></param>
        public override void SetLevel(int _Lv)
        {
            Lv_ = _Lv + 1;
            int itemStatId = (int)Type;
            var statTable = MyData.Data.DataManager.GetRV3_ItemStatTable(itemStatId, Lv_);
            if (statTable == null)
            {
                Debug.LogError("!!! Shield : Table Load failed(Lv = " + Lv_);
                return;
            }

            data_.buffTime = statTable.ItemStatValue1;
            // The table value is a float and is truncated to an int count.
            data_.count = (int)statTable.ItemStatValue2;
            data_.torgue = statTable.ItemStatValue3;
            return;
        }

        public override void Use()
        {
            if (!IsUsable)
            {
                return;
            }
            Count--;

            //カートにシールドを使ったことを知らせる
            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Shield);
            // The car is found on Owner or one of its parents. The stats struct is handed over
            // without change.
            CarController carCarCtrl = Owner.GetComponentInParent<CarController>();
            carCarCtrl.UseShieldItem(data_);
        }
    }
}
