/*
 * Packs one physics step of a car's controls, position and rotation into a small serializable
 * record for replays. Steering, accel and footbrake are kept as sbyte hundredths and rotation as
 * short hundredths of a degree, while position stays full float. The public properties do the
 * conversion both ways. Each record is stamped with ReplayMgr's current fixed-step count when it
 * is built, so ReplayMgr.Ins must exist first.
 */
using UnityEngine;

namespace Revolt3.Replay
{
    [System.Serializable]
    public class MoveRecorder
    {
        // basic
        private sbyte steer_;
        private sbyte acc_;
        private sbyte foot_;
        public bool booster_;
        public bool drift_;
        private float posX_, posY_, posZ_;
        private short rotXs_, rotYs_, rotZs_;

        public ushort fixedCount_;

        /// <summary>
        /// Assigns through the properties, so the inputs are quantized at once and reading them
        /// back gives the rounded values.
        /// </summary>
        public MoveRecorder(float _steering, float _accel, float _footbrake, bool _drift, bool _booster, Vector3 _pos, Vector3 _rot)
        {
            steering_ = _steering;
            accel_ = _accel;
            footbrake_ = _footbrake;
            booster_ = _booster;
            drift_ = _drift;
            pos_ = _pos;
            rot_ = _rot;

            fixedCount_ = ReplayMgr.Ins.fixedCount_;
        }

        public float steering_
        {
            // Hundredths in an sbyte: 0.734 is truncated to 73 and reads back as 0.73. Only about
            // -1.27 to 1.27 fits.
            get { return steer_ * 0.01f; }
            set { steer_ = (sbyte)(value * 100f); }
        }
        public float accel_
        {
            get { return acc_ * 0.01f; }
            set { acc_ = (sbyte)(value * 100f); }
        }
        public float footbrake_
        {
            get { return foot_ * 0.01f; }
            set { foot_ = (sbyte)(value * 100f); }
        }
        public Vector3 pos_
        {
            get { return new Vector3(posX_, posY_, posZ_); }
            set { posX_ = value.x; posY_ = value.y; posZ_ = value.z; }
        }
        public Vector3 rot_
        {
            get { return new Vector3(rotXs_ * 0.01f, rotYs_ * 0.01f, rotZs_ * 0.01f); }
            set
            {
                // Angles above 180 are folded negative before scaling. For example, 350 is stored
                // as (360 - 350) * -100 = -1000 and reads back as -10. Any angle from 0 to 360
                // then stays inside the short's range.
                if (value.x > 180f)
                {
                    rotXs_ = (short)((360f - value.x) * -100f);
                }
                else
                {
                    rotXs_ = (short)(value.x * 100f);
                }

                if (value.y > 180f)
                {
                    rotYs_ = (short)((360f - value.y) * -100f);
                }
                else
                {
                    rotYs_ = (short)(value.y * 100f);
                }

                if (value.z > 180f)
                {
                    rotZs_ = (short)((360f - value.z) * -100f);
                }
                else
                {
                    rotZs_ = (short)(value.z * 100f);
                }
            }
        }
    }
}
