/*
 * Tracks timed torque boosts and torque multipliers for one car. Each slot follows a ramp-up, hold
 * and ramp-down envelope measured against Time.time. The Update overloads stamp a slot's value and
 * its phase end times. Reading AdditionalTorque or TorqueFactor then refreshes each active slot's
 * phase and blends its value in: extra torques are summed, and factors are multiplied onto
 * GroundEffectTorqueRate_. The state queries read the phase saved by the last Update call or
 * property read, so they see a slot return to None only after one of those two properties has been
 * read past its end time.
 */
using UnityEngine;

namespace Revolt3.Car {
    public class TorqueController {
        public enum TorqueType {
            AI,
            StartBooster,
            Max
        }

        public enum FactorType {
            BoosterZone,
            ElectricPulse,
            IceBullet,
            ShockWave,
            IceZone,
            Max,
        }

        /// <summary>
        /// One timed effect. value is the peak torque or multiplier, and the four times split its
        /// life into ramp-up from startTime to increaseEndTime, hold until durationEndTime, and
        /// ramp-down until decreaseEndTime.
        /// </summary>
        private class ControlData {
            public float value;

            public float startTime;
            public float increaseEndTime;
            public float decreaseEndTime;
            public float durationEndTime;

            public State Current;
            public enum State {
                None,
                Increasing,
                Duration,
                Decreasing,
            }

            public ControlData() {
                Current = State.None;
            }

            /// <summary>
            /// Picks the phase by checking end times in order, which relies on increaseEndTime
            /// &lt;= durationEndTime &lt;= decreaseEndTime as the Update overloads build them from
            /// non-negative lengths. Once Time.time passes decreaseEndTime the slot becomes None.
            /// </summary>
            public void UpdateCurrentState() {
                if (increaseEndTime > Time.time) {
                    Current = State.Increasing;
                } else if (durationEndTime > Time.time) {
                    Current = State.Duration;
                } else if (decreaseEndTime > Time.time) {
                    Current = State.Decreasing;
                } else {
                    Current =State.None;
                }
            }
        }
        /// <summary>
        /// Base multiplier that TorqueFactor starts from, set from outside; any value above 1 also
        /// makes IsBoosting true.
        /// </summary>
        public float GroundEffectTorqueRate_;

        /// <summary>
        /// One slot per enum entry, indexed by casting the enum; the Max entries only size the
        /// arrays and are not slots themselves.
        /// </summary>
        private ControlData[] TorqueData = new ControlData[(int)TorqueType.Max];
        private ControlData[] FactorData = new ControlData[(int)FactorType.Max];

        /// <summary>
        /// Fills every slot up front so later lookups never meet a null entry.
        /// </summary>
        public TorqueController() {
            for (int i=0; i<TorqueData.Length; i++) {
                TorqueData[i] = new ControlData();
            }

            for (int i=0; i<FactorData.Length; i++) {
                FactorData[i] = new ControlData();
            }
        }

        /// <summary>
        /// True while a booster-zone factor or a start-booster torque is in any phase, or while the
        /// ground rate exceeds 1.
        /// </summary>
        public bool IsBoosting {
            get {
                if (FactorData[(int)FactorType.BoosterZone].Current != ControlData.State.None)
                    return true;
        
                if (TorqueData[(int)TorqueType.StartBooster].Current != ControlData.State.None)
                    return true;
        
                if (GroundEffectTorqueRate_ > 1f)
                    return true;
        
                return false;
            }
        }

        public bool IsState(TorqueType _Type) {
            ControlData control = TorqueData[(int)_Type];
            if (control.Current == ControlData.State.None)
                return false;

            return true;
        }

        public bool IsState(FactorType _Type) {
            ControlData control = FactorData[(int)_Type];
            if (control.Current == ControlData.State.None)
                return false;

            return true;
        }

        /// <summary>
        /// True while any of the four slowing factors is active; BoosterZone is the only factor it
        /// ignores.
        /// </summary>
        public bool IsSlow {
            get {
                if (FactorData[(int)FactorType.ElectricPulse].Current == ControlData.State.None &&
                    FactorData[(int)FactorType.IceBullet].Current == ControlData.State.None &&
                    FactorData[(int)FactorType.ShockWave].Current == ControlData.State.None &&
                    FactorData[(int)FactorType.IceZone].Current == ControlData.State.None)
                    return false;

                return true;
            }
        }

        //突発的な加重
        public float AdditionalTorque {
            // Sums the current contribution of each active torque slot, refreshing its phase
            // first. Example: value 100 with IncreaseTime 0.5, DurationTime 2 and DecelerationTime
            // 1, set at time 10, gives 50 at 10.25, 100 from 10.5 to 12.5, 50 at 13, and nothing
            // after 13.5, when the slot turns None.
            get {
                float ans = 0.0f;

                for(int i=0; i<(int)TorqueType.Max; i++) {
                    ControlData data = TorqueData[i];

                    // Inactive slots are skipped without refreshing, so a slot leaves None again
                    // only through an Update call.
                    if (data.Current == ControlData.State.None)
                        continue;

                    data.UpdateCurrentState();

                    switch (data.Current) {
                        case ControlData.State.Increasing:
                            float t = Mathf.InverseLerp(data.startTime, data.increaseEndTime, Time.time);
                            ans += Mathf.Lerp(0.0f, data.value, t);
                            break;

                        case ControlData.State.Duration:
                            ans += data.value;
                            break;

                        case ControlData.State.Decreasing:
                            t = Mathf.InverseLerp(data.durationEndTime, data.decreaseEndTime, Time.time);
                            ans += Mathf.Lerp(data.value, 0.0f, t);
                            break;
                    }
                    
                }

                return ans;
            }
        }

        //トルク直接変更用
        public float TorqueFactor {
            // Multiplies the ground rate by each active factor's current multiplier. During hold
            // the multiplier is value, and during ramp-down it moves from value back to 1, so a
            // factor of 0.5 with a 1-second ramp-down gives 0.75 halfway through.
            get {
                //具体的な係数を使用
                float ans = GroundEffectTorqueRate_;

                for (int i=0; i<(int)FactorType.Max; i++) {
                    ControlData data = FactorData[i];

                    if (data.Current == ControlData.State.None)
                            continue;
                    
                    data.UpdateCurrentState();

                    switch (data.Current) {
                        case ControlData.State.Increasing:
                            float t = Mathf.InverseLerp(data.startTime, data.increaseEndTime, Time.time);
                            // The ramp-up runs from 0 to value. The factor overloads that take a
                            // duration set increaseEndTime to the start time, so they go straight
                            // into hold and never reach this branch.
                            ans *= Mathf.Lerp(0.0f, data.value, t);
                            break;

                        case ControlData.State.Duration:
                            ans *= data.value;
                            break;

                        case ControlData.State.Decreasing:
                            t = Mathf.InverseLerp(data.durationEndTime, data.decreaseEndTime, Time.time);
                            ans *= Mathf.Lerp(data.value, 1.0f, t);
                            break;

                    }
                }

                return ans;
            }
        }

        /// <summary>
        /// Starts or restarts a factor with no ramp-up: it holds for duration seconds, then ramps
        /// back to 1 over decelationTime_ seconds. Calling it again mid-effect replaces the old
        /// timing and value.
        /// </summary>
        public void Update(FactorType type, float duration, float decelationTime_, float _Factor) {
            ControlData data = FactorData[(int)type];

            data.value = _Factor;

            data.startTime = data.increaseEndTime = Time.time;
            data.durationEndTime = data.increaseEndTime + duration;
            data.decreaseEndTime = data.durationEndTime + decelationTime_;

            data.UpdateCurrentState();
        }

        public void Update(FactorType type, float duration, float _Factor) {
            // Same as above with no ramp-down, so the slot goes straight from _Factor to None when
            // duration ends.
            Update(type, duration, 0, _Factor);
        }

        /// <summary>
        /// Takes value and the three phase lengths from a booster item, giving a full ramp-up, hold
        /// and ramp-down envelope.
        /// </summary>
        public void Update(FactorType type, Revolt3.Race.Item.BoosterItem item) {
            ControlData data = FactorData[(int)type];
            data.value = item.Value;

            data.startTime = Time.time;
            data.increaseEndTime = Time.time + item.IncreaseTime;
            data.durationEndTime = data.increaseEndTime + item.DurationTime;
            data.decreaseEndTime = data.durationEndTime + item.DecelerationTime;

            data.UpdateCurrentState();
        }

        /// <summary>
        /// Torque counterpart of the item overload above, writing into the additive torque slots
        /// instead of the factors.
        /// </summary>
        public void Update(TorqueType type, Revolt3.Race.Item.BoosterItem item) {
            ControlData data = TorqueData[(int)type];
            data.value = item.Value;

            data.startTime = Time.time;
            data.increaseEndTime = Time.time + item.IncreaseTime;
            data.durationEndTime = data.increaseEndTime + item.DurationTime;
            data.decreaseEndTime = data.durationEndTime + item.DecelerationTime;
            
            data.UpdateCurrentState();
        }
        
        /// <summary>
        /// Applies a fixed extra torque for duration seconds with no ramps; decreaseEndTime equals
        /// durationEndTime, so the slot goes straight from hold to None.
        /// </summary>
        public void Update(TorqueType type, float duration, float torque) {
            ControlData data = TorqueData[(int)type];
            data.value = torque;

            data.startTime = data.increaseEndTime = Time.time;
            data.durationEndTime = data.increaseEndTime + duration;
            data.decreaseEndTime = data.durationEndTime;

            data.UpdateCurrentState();
        }
    }
}
