/*
 * Keeps one car's nitro gauge, capped at MaxCapacity, and charges it from jumps, drifts, near
 * misses and chains of perfect-race zones; it drains the gauge while nitro is in use. A per-frame
 * Update drives the jump and drift timers, pays at most one pending near miss and runs the drain.
 * Near misses are registered through AddNearMissState and EndNearMissState, and zone charges
 * arrive through UpdatePerfectRaceEvent. Every capacity change goes through the CurrentCapacity
 * setter, which caps the value and notifies the gauge callback, and each charge reports the prior
 * capacity through BeginCalcNitroPlus.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;
using Revolt3.Car;
using Revolt3.UI;
using MyData;

using Revolt3.Library;

namespace Revolt3.Race.Skill
{
    [System.Serializable]
    public class NitroSkill
    {
        /// <summary>
        /// The table ratios below are in units of 1/10000, so each charge is a fraction of this
        /// value.
        /// </summary>
        public float MaxCapacity = 20000;
        public float AddTopSpeed = 15;
        public float AddTorque;

        private float _currentCapacity = 0;

        #region "delegate setting"
        public delegate void changeStateNitroGauge(float v_enable);
        public delegate void changeStateDrift(bool v_State);
        public delegate void changeStateJump(bool v_State);
        public delegate void changeStateNearMiss(bool v_State);
        public delegate void changeStatePerfectRace(bool v_State);

        public delegate void beginCalcNitroPlus(float capacityBefore);

        public delegate void useNitro(float _Rate);

		public delegate void visibleNitroItemUIEF();

        public delegate void onFinish();

        #endregion

        #region "Event setting"
        public changeStateNitroGauge ChangeStateNitroGauge;
        public changeStateJump ChangeStateJump;
        public changeStateDrift ChangeStateDrift;
        public changeStateNearMiss ChangeStateNearMiss;
        public changeStatePerfectRace ChangeStatePerfectRace;
        public beginCalcNitroPlus BeginCalcNitroPlus;
        public useNitro UseNitro;
        public visibleNitroItemUIEF VisibleNitroItemUIEF;
        public onFinish OnFinish;
        #endregion


        #region "interal value setting"
        private bool isUsed = false;

        /// <summary>
        /// Game time until which new near misses are ignored and pending ones are not checked; it
        /// is set from the cooldown each time a near miss pays out.
        /// </summary>
        private float nearMissTime = 0f;
        /// <summary>
        /// Holds one entry per other car; entries are restarted or cleared but never removed from
        /// the list.
        /// </summary>
        private List<NearMissState> nearMissHistory = new List<NearMissState>();

        private bool[] IsState = new bool[(int)STATE.Max];

        private float JumpTime = 0;
        private int JumpTimeIndex = 0;
        private float DriftTime = 0;
        private int DriftTimeIndex = 0;
        /// <summary>
        /// Last nonzero drift value passed in; a change to another nonzero value restarts the drift
        /// timer.
        /// </summary>
        private int IsDrift = 0;

        /// <summary>
        /// Start group index of the last perfect-race zone entered, or -1 when there is no chain to
        /// continue.
        /// </summary>
        private int PerfectRaceIndex = -1;

        private CarController _localCarController = null;
        #endregion

        public NitroSkill()
        {
            // Field initializers have run by now, so MaxCapacity is set, and with no callbacks
            // subscribed Reset only clears state.
            Reset();
        }

        /// <summary>
        /// 현재 용량 셋팅.
        /// </summary>
        public float CurrentCapacity
        {
            get { return _currentCapacity; }
            set
            {
                // Only the upper bound is enforced here; the callers that subtract clamp negatives
                // themselves. The gauge callback receives the capped ratio before the value is
                // stored.
                if (value > MaxCapacity) { value = MaxCapacity; }
                if (ChangeStateNitroGauge != null) { ChangeStateNitroGauge(value / MaxCapacity); }
                _currentCapacity = value;
            }
        }

        public enum STATE
        {
            Jump = 0,
            Drift,
            NearMiss,
            PerfectRace,
            Max
        }

        public bool[] bState
        {
            get { return IsState; }
        }

        public bool IsUsed
        {
            get { return isUsed; }
        }

        public void OnDestroy()
        {
            ChangeStateNitroGauge = null;
            ChangeStateJump = null;
            ChangeStateDrift = null;
            ChangeStateNearMiss = null;
            ChangeStatePerfectRace = null;

            VisibleNitroItemUIEF = null;

            OnFinish = null;

            UseNitro = null;

        }

        /// <summary>
        /// 니트로 초기화.
        /// </summary>
        public void Reset()
        {
            isUsed = false;
            if (OnFinish != null)
            {
                // OnFinish fires on every reset, whether or not nitro was in use.
                OnFinish();
            }
            CurrentCapacity = 0;

            // Clears the near-miss windows and breaks any perfect-race chain.
            OnCollision();

            JumpTime = 0;
            JumpTimeIndex = 0;
            DriftTime = 0;
            DriftTimeIndex = 0;
            IsDrift = 0;

            PerfectRaceIndex = -1;
            // 로컬 플레이어 불러옴.
            if (_localCarController == null && CarManager.Instance != null)
            {
                // The local car is looked up once and kept, and the jump logic dereferences it, so
                // it must have been found.
                _localCarController = CarManager.Instance.GetLocalPlayerCarController();
            }
        }

        public void SetChangeStateNitroGauge()
        {
            // Invokes the gauge callback without a null check, so a subscriber must exist.
            ChangeStateNitroGauge(CurrentCapacity / MaxCapacity);
        }

        public bool Use()
        {
            // Refuses when the gauge is empty or nitro is already running; otherwise UseNitro
            // receives the fill ratio, for example 0.5 at 10000 of 20000.
            if (CurrentCapacity == 0 || isUsed == true)
            {
                return false;
            }

            isUsed = true;
            if (UseNitro != null)
            {
                UseNitro(CurrentCapacity / MaxCapacity);
            }
            return true;

        }

        public void UseNitroItem(float ratio)
        {
            // The argument is added to the capacity as an amount, not multiplied by MaxCapacity,
            // and the setter caps the sum.
            CurrentCapacity += ratio;

            if (VisibleNitroItemUIEF != null)
            {
                VisibleNitroItemUIEF();
            }
        }

        public float CapacityRate
        {
            get
            {
                return CurrentCapacity / MaxCapacity;
            }
        }

        public void AddNearMissState(CarController v_OtherCar)
        {
            if (v_OtherCar == null)
            {
                return;
            }

            // During the cooldown a new near miss is not recorded at all.
            if (nearMissTime > Time.time)
            {
                return;
            }

            bool IsIn = true;
            for (int i = 0; i < nearMissHistory.Count; i++)
            {
                // A car already in the history has its window restarted instead of getting a
                // second entry.
                if (nearMissHistory[i].Equals(v_OtherCar))
                {
                    nearMissHistory[i].StartNearMiss();
                    IsIn = false;
                    break;
                }
            }

            if (IsIn)
            {
                nearMissHistory.Add(new NearMissState(v_OtherCar));
            }
        }

        public void EndNearMissState(CarController v_OtherCar)
        {
            if (v_OtherCar == null)
            {
                return;
            }

            for (int i = 0; i < nearMissHistory.Count; i++)
            {
                if (nearMissHistory[i].Equals(v_OtherCar))
                {
                    // There is no break here, so every entry matching the car is closed.
                    nearMissHistory[i].EndNearMiss();
                }
            }
        }

        public void OnCollision()
        {
            for (int i = 0; i < nearMissHistory.Count; i++)
            {
                nearMissHistory[i].Remove();
            }
            PerfectRaceIndex = -1;
        }

        public void UpdateNearMissEvent(float v_speed)
        {
            // Relative speed is bucketed by the near-miss speed step to pick a row of the speed
            // table.
            int speedIndex = (int)(v_speed / Constants.GlobalWeight_REAL.NitroChargeNearMissSpeed_);
            MyData.Data.RV3_NitroChargeSpeedTable speedTable = GameManager.GetNitroChargeSpeedTable(speedIndex);

            float capacityBefore = CurrentCapacity;
            if (speedTable != null)
            {
                // For example, a ratio of 500 with MaxCapacity 20000 adds 20000 × 500 × 0.0001 =
                // 1000. A missing table row adds nothing, but the state flag and callbacks below
                // still fire.
                CurrentCapacity += (MaxCapacity * speedTable.NitroChargeNearMissSpeedRatio) * 0.0001f;
            }

            IsState[(int)STATE.NearMiss] = true;
            // 용량 계산 전 니트로의 용량 삽입.
            if (BeginCalcNitroPlus != null)
            {
                BeginCalcNitroPlus(capacityBefore);
            }
            if (ChangeStateNearMiss != null)
            {
                ChangeStateNearMiss(true);
            }
        }

        public void UpdateJumpEvent(float v_speed, float v_DistanceToGround, float DeltaTime)
        {
            // A distance under 0.5, being in water or flipping all count as not airborne and end
            // the current jump.
            if (v_DistanceToGround < 0.5 || _localCarController.IsInWater || _localCarController.Flipping == true)
            {
                // Landing in water after airtime costs 20% of MaxCapacity, for example 4000 of
                // 20000, and the result is clamped at 0.
                if (_localCarController.IsInWater && JumpTime.Equals(0f) == false)
                {
                    float capacityBefore = CurrentCapacity;
                    CurrentCapacity -= MaxCapacity * 0.2f;
                    if (CurrentCapacity < 0)
                    {
                        CurrentCapacity = 0;
                    }
                    // 용량 계산 전 니트로의 용량 삽입.
                    if (BeginCalcNitroPlus != null)
                    {
                        BeginCalcNitroPlus(capacityBefore);
                    }
                }
                if (JumpTime != 0)
                {
                    JumpTime = 0;
                }
                if (JumpTimeIndex != 0)
                {
                    JumpTimeIndex = 0;
                }

                if (IsState[(int)STATE.Jump])
                {
                    IsState[(int)STATE.Jump] = false;
                    if (ChangeStateJump != null)
                    {
                        ChangeStateJump(false);
                    }
                }

                // The flip flag is cleared only once the car is also near the ground.
                if (_localCarController.Flipping == true && v_DistanceToGround < 0.5)
                {
                    _localCarController.Flipping = false;
                }
            }
            else
            {
                JumpTime += DeltaTime;
                // With a 0.5 s interval, for example, 1.1 s of airtime gives index 2, and from
                // index 0 the loop below charges twice, for rows 1 and 2, so a long frame still
                // pays every interval.
                int timeIndex = (int)(JumpTime / Constants.GlobalWeight_REAL.NitroChargeJumpTime_);

                while (timeIndex > JumpTimeIndex)
                {
                    ++JumpTimeIndex;
                    MyData.Data.RV3_NitroChargeTimeTable timeTable = GameManager.GetNitroChargeTimeTables(JumpTimeIndex);
                    int speedIndex = (int)(v_speed / Constants.GlobalWeight_REAL.NitroChargeJumpSpeed_);
                    MyData.Data.RV3_NitroChargeSpeedTable speedTable = GameManager.GetNitroChargeSpeedTable(speedIndex);

                    float capacityBefore = CurrentCapacity;
                    if (speedTable != null && timeTable != null)
                    {
                        // Both ratios are in 1/10000 units: a speed ratio of 5000 and a time ratio
                        // of 2000 give 20000 × 0.5 × 0.2 = 2000.
                        CurrentCapacity += ((MaxCapacity * speedTable.NitroChargeJumpSpeedRatio) * 0.0001f * timeTable.NitroChargeJumpTimeRatio * 0.0001f);
                    }

                    if (CurrentCapacity > MaxCapacity)
                    {
                        CurrentCapacity = MaxCapacity;
                    }

                    // The flag, the prior-capacity notice and ChangeStateJump(true) happen once
                    // per jump, on its first charge.
                    if (IsState[(int)STATE.Jump] == false)
                    {
                        IsState[(int)STATE.Jump] = true;
                        // 용량 계산 전 니트로의 용량 삽입.
                        if (BeginCalcNitroPlus != null)
                        {
                            BeginCalcNitroPlus(capacityBefore);
                        }
                        if (ChangeStateJump != null)
                        {
                            ChangeStateJump(true);
                        }
                    }
                }
            }

        }

        public void UpdateDriftEvent(float v_speed, int v_IsDrift, float DeltaTime)
        {
            // Zero means not drifting: the timers reset, and the drift state is cleared with a
            // callback if it was set.
            if (v_IsDrift == 0)
            {
                if (DriftTime != 0f)
                {
                    DriftTime = 0f;
                }
                if (DriftTimeIndex != 0)
                {
                    DriftTimeIndex = 0;
                }

                if (IsState[(int)STATE.Drift])
                {
                    IsState[(int)STATE.Drift] = false;
                    if (ChangeStateDrift != null)
                    {
                        ChangeStateDrift(false);
                    }
                }

                IsDrift = 0;
            }
            else
            {
                // Switching to a different nonzero drift value starts a fresh drift from zero
                // time.
                if (IsDrift != v_IsDrift)
                {
                    IsDrift = v_IsDrift;
                    DriftTime = 0f;
                    DriftTimeIndex = 0;
                }

                DriftTime += DeltaTime;
                int timeIndex = (int)(DriftTime / Constants.GlobalWeight_REAL.NitroChargeDirftTime_);

                while (timeIndex > DriftTimeIndex)
                {
                    ++DriftTimeIndex;
                    // The index is capped at the number of time-table rows.
                    if (DriftTimeIndex > GameManager.GetNitroChargeTimeTablesCount())
                    {
                        DriftTimeIndex = GameManager.GetNitroChargeTimeTablesCount();
                    }
                    MyData.Data.RV3_NitroChargeTimeTable timeTable = GameManager.GetNitroChargeTimeTables(DriftTimeIndex);
                    int speedIndex = (int)(v_speed / Constants.GlobalWeight_REAL.NitroChargeDirftSpeed_);
                    MyData.Data.RV3_NitroChargeSpeedTable speedTable = GameManager.GetNitroChargeSpeedTable(speedIndex);


                    float capacityBefore = CurrentCapacity;
                    if (speedTable != null)
                    {
                        // Uses the same 1/10000 scaling as the jump charge, with the drift ratios
                        // of the two tables.
                        CurrentCapacity += ((MaxCapacity * speedTable.NitroChargeDriftSpeedRatio) * 0.0001f * timeTable.NitroChargeDriftTimeRatio) * 0.0001f;
                    }

                    if (IsState[(int)STATE.Drift] == false)
                    {
                        IsState[(int)STATE.Drift] = true;
                        // 용량 계산 전 니트로의 용량 삽입.
                        if (BeginCalcNitroPlus != null)
                        {
                            BeginCalcNitroPlus(capacityBefore);
                        }
                        if (ChangeStateDrift != null)
                        {
                            ChangeStateDrift(true);
                        }
                    }
                }
            }

        }

        public void UpdatePerfectRaceEvent(int v_EndIndex, int v_StartIndex)
        {
            // A bonus is paid only when this zone's end index matches the start index of the
            // previous zone. For example, leaving a zone with start 3 and then reaching one with
            // end 3 pays MaxCapacity × ratio × 0.0001.
            if (PerfectRaceIndex == v_EndIndex)
            {
                float capacityBefore = CurrentCapacity;
                CurrentCapacity += (MaxCapacity * Constants.GlobalWeight_REAL.NitroChargePerfectRaceCapacityRatio_) * 0.0001f;
                IsState[(int)STATE.PerfectRace] = true;
                // 용량 계산 전 니트로의 용량 삽입.
                if (BeginCalcNitroPlus != null)
                {
                    BeginCalcNitroPlus(capacityBefore);
                }

                if (ChangeStatePerfectRace != null)
                {
                    ChangeStatePerfectRace(true);
                }
            }

            // This zone's start index is always recorded, so the next zone can continue the chain
            // even if no bonus was paid here.
            PerfectRaceIndex = v_StartIndex;
        }

        public void Update(float v_speed, float v_DistanceToGround, int v_IsDrift, float DeltaTime)
        {
            UpdateJumpEvent(v_speed, v_DistanceToGround, DeltaTime);
            UpdateDriftEvent(v_speed, v_IsDrift, DeltaTime);


            // At most one near miss is paid per frame, and the cooldown then blocks further
            // checks.
            if (nearMissTime < Time.time)
            {
                for (int i = 0; i < nearMissHistory.Count; i++)
                {
                    if (nearMissHistory[i].Check())
                    {
                        nearMissTime = Time.time + Constants.GlobalWeight_REAL.NitroChargeNearMissCoolTime_;

                        // The charge depends on how much faster this car is than the other,
                        // floored at 0; for example, 120 against 90 gives 30.
                        float otherSpeed = v_speed - nearMissHistory[i].CurrentSpeed;

                        if (otherSpeed < 0)
                        {
                            otherSpeed = 0;
                        }

                        UpdateNearMissEvent(otherSpeed);
                        break;
                    }
                }
            }

            if (isUsed == true)
            {
                UpdateNitroUse(DeltaTime);
            }
        }

        public void UpdateNitroUse(float DeltaTime)
        {
            // Drains 10000 per second, so a full default gauge of 20000 lasts 2 seconds.
            CurrentCapacity -= DeltaTime * 10000;

            // Finishing needs the value to go below 0; a frame that lands exactly on 0 leaves
            // nitro running until the next frame.
            if (CurrentCapacity < 0)
            {
                CurrentCapacity = 0;
                isUsed = false;
                if (OnFinish != null)
                {
                    OnFinish();
                }
            }
        }
    }
}
