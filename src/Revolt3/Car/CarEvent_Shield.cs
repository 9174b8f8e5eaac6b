/*
 * Holds a shield buff made of charges and an expiry time on a car. Use stores the table entry,
 * sets the charges and end time, and shows the effect. Reading UseShield spends one charge and
 * ends the buff when none remain. FixedUpdate ends the buff once EndTime passes. IsShield and
 * Torgue read the charge count, so a zero count means no shield and no torque.
 */
using UnityEngine;
using static Revolt3.Race.Item.Shield;

namespace Revolt3.Car
{
    public class CarEvent_Shield : MonoBehaviour
    {
        #region InspectorValue
        [SerializeField]
        private GameObject gobEF;

        #endregion

        #region InternalValue
        private TableData data_;
        private float EndTime;
        private int currentCount;
        #endregion
        
        public CarController Controller { get; private set; }

        public bool IsShield
        {
            get
            {
                if (this.currentCount.Equals(0))
                {
                    return false;
                }
                return true;
            }
        }
        public bool UseShield
        {
            get
            {
                if (this.currentCount.Equals(0))
                {
                    return false;
                }
                // This getter changes state: each read spends a charge, so read it only once per
                // hit.
                --this.currentCount;
                if (this.currentCount.Equals(0))
                {
                    this.Finish();
                }
                return true;
            }
        }

        void Start()
        {
            this.Controller = GetComponentInParent<CarController>();

            // The effect object is switched on first so GetComponentsInChildren, which skips
            // inactive objects by default, finds its particle systems. It is switched off again
            // below.
            this.gobEF.SetActive(true);
            ParticleSystem[] ps = this.gobEF.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < ps.Length; ++i)
            {
                // Scales particles by body size; for example, a startSize of 2 with a BodySize of
                // 1 becomes 0.6.
                ps[i].startSize = ps[i].startSize * Controller.BodyTable.BodySize * 0.3f;
            }
            this.EndTime = 0.0f;
            this.currentCount = 0;
            this.gobEF.SetActive(false);
        }
        
        public float Torgue
        {
            get
            {
                if (this.currentCount.Equals(0))
                {
                    return 0.0f;
                }
                return this.data_.torgue;
            }
        }

        public void Use( TableData _data)
        {
            this.data_ = _data;

            this.EndTime = Time.time + this.data_.buffTime;
            // Loading the count again refreshes the charges rather than adding to them.
            this.currentCount = this.data_.count;
            if (this.gobEF != null)
            {
                this.gobEF.SetActive(true);
            }
        }

        public void Reset()
        {
            this.Finish();
        }

        void FixedUpdate()
        {
            // With no charges the buff is already finished, so the expiry check is skipped.
            if (this.currentCount.Equals(0))
            {
                return;
            }

            if (this.EndTime < Time.time)
            {
                this.Finish();
            }
        }

        void Finish()
        {
            if (this.gobEF != null)
            {
                this.gobEF.SetActive(false);
            }
            this.currentCount = 0;
            this.EndTime = 0.0f;
        }
    }
}
