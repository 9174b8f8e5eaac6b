/*
 * Implements a timed ice patch. InitData activates it, scales its two particle systems and its box
 * collider by iceZoneScale, and sets an expiry time that Update checks every frame. A car other
 * than the owner that enters the trigger and has no active shield gets the stop and slow values
 * from the ice bullet stats.
 */
using Revolt3.Car;
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class IceZone : MonoBehaviour
    {
        private IceBullet.TableData tableData_;
        [SerializeField] BoxCollider Coll;
        [SerializeField]
        ParticleSystem[] attachedParticleSystem = new ParticleSystem[2];

        /// <summary>
        /// For example, a scale of 1.5 gives particle start sizes of 25.95 and 28.635. The loop
        /// expects both array slots to be assigned.
        /// </summary>
        float[] baseScale = { 17.3f, 19.09f };
        private CarController Owner_;


        public bool IsActived;
        public void Finish()
        {
            IsActived = false;
            gameObject.SetActive(false);
        }
        float VisibleTime;
        public void InitData(IceBullet.TableData _tableData, CarController _Owner)
        {
            Owner_ = _Owner;
            tableData_ = _tableData;
            IsActived = true;
            this.gameObject.SetActive(true);

            for (int i = 0; i < 2; i++)
            {
                attachedParticleSystem[i].startSize = baseScale[i]*_tableData.iceZoneScale;
            }
            // A scale of 1.5 gives a collider of 15 by 2 by 15.
            float scaleValue = 10.0f * _tableData.iceZoneScale;
            Coll.size = new Vector3(scaleValue, 2.0f, scaleValue);
            VisibleTime = Time.time + tableData_.iceZoneVisibleTime;
        }
        void Update()
        {
            if(VisibleTime<Time.time)
            {
                Finish();
            }
        }

        /// <summary>
        /// The effect is applied only on entry, so a car stays affected once per entry rather than
        /// on every frame it spends inside.
        /// </summary>
        public void OnTriggerEnter(Collider other)
        {
            CarController Victim = other.GetComponentInParent<CarController>();
            if (Owner_ == Victim)
            {
                //オーナーならすり抜ける
                return;
            }
            if (Victim != null)
            {
                if (Victim.UseShield == false)
                {
                    Victim.SetMoveState(TorqueController.FactorType.IceZone, tableData_.stopTime, tableData_.SlowTime, tableData_.SlowRate);
                }
            }
        }
    }
}
