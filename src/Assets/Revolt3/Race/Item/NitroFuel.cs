/*
 * Implements the nitro refill item. SetLevel loads the refill ratio, and Use spends one count,
 * plays a nitro effect on the car and hands the ratio to the car's nitro component.
 */
using Revolt3.Car;
using Revolt3.Effect;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class NitroFuel : Base
    {
        public struct TableData
        {
            public float Ratio; // ニトロ回復率
        }

        private TableData data_;

        public NitroFuel()
        {
            Type = TYPE.NitroFuel;
            SetLevel(0);
        }

        /// <summary>
        /// アイテムレベルの設定
        /// </summary>
        /// <param name="_Lv"></param>
        public override void SetLevel(int _Lv)
        {
            // The level is the argument plus one. A missing row leaves Ratio at its previous
            // value.
            Lv_ = _Lv + 1;
            int itemStatId = (int)Type;
            var statTable = MyData.Data.DataManager.GetRV3_ItemStatTable(itemStatId, Lv_);
            if (statTable == null)
            {
                Debug.LogError("!!! NitroFuel : Table Load failed(Lv = " + Lv_);
                return;
            }

            data_.Ratio = statTable.ItemStatValue1;
        }

        public override void Use()
        {
            if (!IsUsable)
            {
                return;
            }
            Count--;
            // GetComponentInParent checks the Owner object itself before its parents.
            CarController carCarCtrl = Owner.GetComponentInParent<CarController>();
            // ニトロエフェクト
            GameManager.Instance.RaceManager.EffectManager.Play(EffectType.NitroExplosion, Vector3.zero, Quaternion.identity, carCarCtrl.transform);
            // The table ratio is passed through without any scaling.
            carCarCtrl.Nitro.UseNitroItem(data_.Ratio);
        }
    }
}
