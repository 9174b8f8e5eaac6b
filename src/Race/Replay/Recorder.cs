/*
 * Defines the small serializable event records a replay keeps for each car besides movement. These
 * are item use with a pose, item pickup type, nitro, explosions, move-state changes, stops,
 * freezes and flips. Every record derives from RecorderBase, whose constructor stamps it with
 * ReplayMgr's current fixed-step count. That stamp ties each event to the physics step it happened
 * on. Nitro and flip records carry only the stamp, and building any record needs ReplayMgr.Ins to
 * exist.
 */
using UnityEngine;

namespace Revolt3.Replay
{
    using Race.Item;
    using Car;

    [System.Serializable]
    public class RecorderBase
    {
        /// <summary>
        /// The physics step on which this event was recorded, copied from ReplayMgr when the record
        /// is built.
        /// </summary>
        public ushort fixedCount_;

        public RecorderBase()
        {
            fixedCount_ = ReplayMgr.Ins.fixedCount_;
        }
    }

    [System.Serializable]
    public class ItemEventRecorder : RecorderBase
    {
        public sbyte targetSlot_;
        private float posX_, posY_, posZ_;
        private short rotXs_, rotYs_, rotZs_;

        /// <summary>
        /// The base constructor runs first, so the step stamp is set before the slot and pose are
        /// stored.
        /// </summary>
        public ItemEventRecorder(sbyte _targetSlot, Vector3 _pos, Vector3 _rot)
        {
            targetSlot_ = _targetSlot;
            pos_ = _pos;
            rot_ = _rot;
        }

        public Vector3 pos_
        {
            get { return new Vector3(posX_, posY_, posZ_); }
            set { posX_ = value.x; posY_ = value.y; posZ_ = value.z; }
        }
        public Vector3 rot_
        {
            get { return new Vector3(rotXs_ * 0.01f, rotYs_ * 0.01f, rotZs_ * 0.01f); }
            // Same packing as MoveRecorder. Angles above 180 fold negative, so 270 is stored as
            // -9000 and reads back as -90, in hundredths of a degree.
            set
            {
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

    [System.Serializable]
    public class ItemGetRecorder : RecorderBase
    {
        public Race.Item.Base.TYPE itemType_;

        public ItemGetRecorder(Race.Item.Base.TYPE _itemType)
        {
            itemType_ = _itemType;
        }
    }

    [System.Serializable]
    public class NitroRecorder : RecorderBase
    {
        public NitroRecorder()
        {
        }
    }

    [System.Serializable]
    public class CarEventRecorder_Explosion : RecorderBase
    {
        public float power_;
        /// <summary>
        /// Explosion position is kept as three public floats without quantizing. pos_ reads and
        /// writes these same fields.
        /// </summary>
        public float posX_;
        public float posY_;
        public float posZ_;
        public float radius_;
        public float upward_;

        /// <summary>
        /// Stores every explosion parameter, so the blast can be applied again with the same force,
        /// radius and upward value.
        /// </summary>
        public CarEventRecorder_Explosion(float _power, Vector3 _pos, float _radius, float _upward)
        {
            power_ = _power;
            posX_ = _pos.x;
            posY_ = _pos.y;
            posZ_ = _pos.z;
            radius_ = _radius;
            upward_ = _upward;
        }

        public Vector3 pos_
        {
            get { return new Vector3(posX_, posY_, posZ_); }
            set { posX_ = value.x; posY_ = value.y; posZ_ = value.z; }
        }
    }

    [System.Serializable]
    public class CarEventRecorder_SetMoveState : RecorderBase
    {
        public int factorType_;
        public float stopTime_;
        public float slowTime_;
        public float slowRate_;

        /// <summary>
        /// Keeps the factor type and both timings along with the slow rate, so the same move-state
        /// change can be reapplied on the recorded step.
        /// </summary>
        public CarEventRecorder_SetMoveState(int _factorType, float _stopTime, float _slowTime, float _slowRate)
        {
            factorType_ = _factorType;
            stopTime_ = _stopTime;
            slowTime_ = _slowTime;
            slowRate_ = _slowRate;
        }
    }

    [System.Serializable]
    public class CarEventRecorder_StopMove : RecorderBase
    {
        public float time_;

        public CarEventRecorder_StopMove(float _time)
        {
            time_ = _time;
        }
    }

    [System.Serializable]
    public class CarEventRecorder_Freeze : RecorderBase
    {
        public float freezeTime_;
        public CarEventRecorder_Freeze(float _freezeTime)
        {
            freezeTime_ = _freezeTime;
        }
    }

    [System.Serializable]
    public class FlipRecorder : RecorderBase
    {
        /// <summary>
        /// Stores only the inherited step stamp. The record's presence at that step is the whole
        /// event.
        /// </summary>
        public FlipRecorder()
        {
        }
    }
}
