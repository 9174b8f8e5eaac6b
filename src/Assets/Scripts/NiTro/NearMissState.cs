/*
 * Tracks a timed near-miss window against one other car as a deadline in game time, where 0 means
 * no window is open. The window opens on construction or StartNearMiss. Check reports true once
 * after the deadline passes and closes the window, while EndNearMiss or Remove close it early.
 */
using UnityEngine;
using Revolt3.Car;

namespace Revolt3.Race.Skill
{
    public class NearMissState
    {
        CarController otherCar;
        float DurationTime;

        public NearMissState(CarController v_OtherCar)
        {
            otherCar = v_OtherCar;
            DurationTime = Time.time + Constants.GlobalWeight_REAL.NearMissTimeFlag;
        }

        public float CurrentSpeed
        {
            get 
            {
                if (otherCar == null)
                {
                    return 0f;
                }
                return otherCar.CurrentSpeed;
            }
        }


        public bool Equals(CarController v_OtherCar)
        {
            if (otherCar == v_OtherCar)
            {
                return true;
            }

            return false;
        }

        public void StartNearMiss()
        {
            DurationTime = Time.time + Constants.GlobalWeight_REAL.NearMissTimeFlag;
        }

        public bool Check()
        {
            // A closed window never fires, and a window that has fired stays closed until it is
            // restarted.
            if (DurationTime == 0f)
            {
                return false;
            }

            if (DurationTime < Time.time)
            {
                DurationTime = 0f;
                return true;
            }

            return false;
        }

        public void EndNearMiss()
        {
            DurationTime = 0f;
        }

        public void Remove()
        {
            DurationTime = 0f;
        }
    }
}
