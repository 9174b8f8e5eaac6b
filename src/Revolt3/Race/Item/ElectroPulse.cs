/*
 * Electro pulse item. SetLevel loads the radius, duration, decrease rate and decrease time for the
 * chosen level from the item stat table. Use spends one count, plays the fire sound and passes
 * those values to the owner's CarController.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.Car;
using System.Collections.Generic;
using Revolt3.Projectile;

namespace Revolt3.Race.Item
{
    //---------------------
    /// <summary> Electro pulse </summary>
    //---------------------
    public class ElectroPulse : Base
    {
        private TableData   data_;
        /// <summary> The body has the effect of electromagnetic waves </summary>
        private GameObject  EMPEffect;

        private List<CarController> carList;

        public ElectroPulse()
        {
            Type = TYPE.ElectroPulse;

            SetLevel(0);
        }
        public override void SetLevel(int _Lv)
        {
            // Levels 0 to 2 map to table levels 1 to 3; a failed load logs an error and keeps the
            // previous data_.
            Lv_ = _Lv + 1;          // 0,1,2 -> 1,2,3

            int index = (int)Type;
            var table = DataManager.GetRV3_ItemStatTable(index, Lv_);    // Index, Level
            if (null == table)
            {
                Debug.LogError("!!! ElectroPulse : Table Load failed" + "(Lv = " + Lv_);
            }
            else
            {
                data_.Radius = table.ItemStatValue1;
                data_.Duration = table.ItemStatValue2;
                data_.DecreaseRate = table.ItemStatValue3;
                data_.DecreaseTime = table.ItemStatValue4;
            }
        }
        public override void Use()
        {
            if (!IsUsable)
            {
                return;
            }

            Count--;

            //	使用音	
            SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.EMP_Fire, AudioRolloffMode.Linear);

            // GetComponentInParent searches the owner first and then its parents, so the
            // controller may sit on the owner or on an object above it.
            CarController carController = Owner.GetComponentInParent<CarController>();
            carController.UseElectroPulse(data_);
        }

        /// <summary>
        /// Stat values handed to CarController.UseElectroPulse.
        /// </summary>
        public struct TableData
        {
            public float Radius;
            public float Duration;
            public float DecreaseRate;
            public float DecreaseTime;
        }
    }
}
