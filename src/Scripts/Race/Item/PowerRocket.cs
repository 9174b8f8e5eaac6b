/*
 * Implements the power rocket item. SetLevel loads the explosion stats. Use spends one count,
 * fires a rocket from the ProjectileManager with the owner and the stats, triggers the car's fire
 * event and, outside replay, records rank 1 as the item target.
 */
using Revolt3.Library;
using Revolt3.Car;
using Revolt3.Race.Item;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class PowerRocket : Base
    {
        public struct TableData
        {
            public float explosionPower; // 衝撃力パワー
            public float explosionRange;     // 衝撃力の波及力
            public float explosionUpward;    // 吹っ飛ぶ距離 (google上は使用してない)
            public float effectCamTargetDistance_;    // エフェクトカメラ表示の対象判定距離
        }

        private TableData data_;

        public PowerRocket()
        {
            Type = TYPE.PowerRocket;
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
                Debug.LogError("!!! PowerRocket : Table Load failed(Lv = " + Lv_);
                return;
            }

            data_.explosionPower = statTable.ItemStatValue1;
            data_.explosionRange = statTable.ItemStatValue2;
            data_.explosionUpward = statTable.ItemStatValue3;
            data_.effectCamTargetDistance_ = statTable.ItemStatValue4;
            return;
        }

        public override void Reset()
        {
            base.Reset();
        }

        public override void Restart()
        {
            Reset();
        }

        public override void Use()
        {
            if (!IsUsable)
            {
                return;
            }
            Count--;
            // 弾の発射
            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                // The rocket receives the whole stat struct, including the camera target distance.
                GameManager.Instance.RaceManager.ProjectileManager.GetPowerRocket().Use(Owner, data_);
            }
            CarController carCarCtrl = Owner.GetComponent<CarController>();
            if (carCarCtrl)
            {
                carCarCtrl.Event_PlayFire1();
            }
            // A fixed value of 1 is recorded for replay, because this item always aims at the race
            // leader.
            if (!ReplayMgr.Ins.IsReplayMode_)
            {
                carCarCtrl.SetReplayItemEvent(1); // 1位を狙いました == 1
            }
        }

        /// <summary>
        /// The first-place player is always the target. The method returns true when that player is
        /// AI-controlled or within explosionRange as judged by ExplosionRangeCheck.
        /// </summary>
        public bool GetAIDelay()
        {
            // 1位が対象
            CarController target = PlayerManager.Instance.GetPlayer(1);
            if (target.ControlType == CarController.Control.AI)
            {
                // 1位がAIなら待たない
                return true;
            }
            // 範囲に入っていればすぐ使う
            if (PlayerManager.Instance.ExplosionRangeCheck(target.Position, data_.explosionRange))
            {
                return true;
            }
            // When the leader is human and out of range, it returns false.
            return false;
        }
    }
}
