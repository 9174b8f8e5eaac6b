/*
 * Holds a booster's settings, which are a multiplier for acceleration, an effect time and a
 * deceleration time; these can be copied from another booster or set directly. Use only spends one
 * of the item's count while any remain.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3.Race.Item
{
    [System.Serializable]
    public class BoosterItem : Base
    {
        public float IncreaseTime;
        /// <summary> 加速に与える補正値 </summary>
        public float Value = 1.25f;
        /// <summary> 効果時間 [秒] </summary>
        public float DurationTime = 1.0f;
        /// <summary> 減速にかかる時間 [秒] </summary>
        public float DecelerationTime = 0.5f;

        public BoosterItem()
        {
            Type = TYPE.Booster;
        }

        public BoosterItem(TYPE v_Type, int v_TableIndex = ItemStartIndex)
        {
            // Takes the type from the caller and restores the defaults of 1.25, 1 second and 0.5
            // seconds.
            Type = v_Type;
            Value = 1.25f;
            DurationTime = 1.0f;
            DecelerationTime = 0.5f;
        }

        public void Set(BoosterItem v_b)
        {
            Value = v_b.Value;
            DurationTime = v_b.DurationTime;
            DecelerationTime = v_b.DecelerationTime;
        }

        /// <summary>
        /// Sets only the multiplier and the effect time; DecelerationTime keeps its current value.
        /// </summary>
        public void Set(float v_Torgue, float v_DurationeTime)
        {
            Value = v_Torgue;
            DurationTime = v_DurationeTime;
        }

        public override void SetLevel(int _Lv)
        {
        }

        /// <summary>
        /// Count falls by one per use; with Count at 0 the call does nothing.
        /// </summary>
        public override void Use()
        {
            // 使えなければ、どうにもならない。
            if ( ! IsUsable)
            {
                return;
            }

            // 数を減らす
            Count--;
        }
    }
}
