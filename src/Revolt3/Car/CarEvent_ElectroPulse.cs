/*
 * Gives a car a timed electro-pulse that slows nearby cars. Use loads a table entry, shows the
 * effect object and sets FinishTime; Finish and Reset hide it and zero FinishTime, which Update
 * treats as off. While it is on, Update scans every half second: it asks PlayerManager for cars
 * within the table radius, skips the owner, and gives each car not already in the ElectricPulse
 * torque state a short effect and a slowdown.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Library;
using Revolt3.Effect;
using static Revolt3.Race.Item.ElectroPulse;

namespace Revolt3.Car
{
    public class CarEvent_ElectroPulse : MonoBehaviour
    {
        #region InspectorValue
        [SerializeField]
        private GameObject goEffect;        
        #endregion

        #region InternalValue
        private CarController       controller;
        private TableData           Data_;
        private List<CarController> carList;

        private float updateRotateTime;
        private float FinishTime;
        #endregion

        void Start()
        {
            this.controller = GetComponentInParent<CarController>();
            this.carList = new List<CarController>();
            // Places the effect relative to body height; for example, a BodyHeight of 0.5 gives y
            // = -1.0 + 1.5 = 0.5.
            this.goEffect.transform.localPosition = new Vector3(0f, -this.controller.BodyTable.BodyHeight * 2.0f + 1.5f, 0f);
            this.Reset();
        }
        void Update()
        {
            // A zero FinishTime means the pulse is off.
            if (this.FinishTime.Equals(0f))
            {
                return;
            }
            if (this.FinishTime < Time.time)
            {
                this.Finish();
            }
            // 정해진 초 마다 검창한다
            if (this.updateRotateTime > Time.time)
            {
                return;
            }
            // Sets the next scan half a second from now, so the range query runs at most twice a
            // second.
            this.updateRotateTime = Time.time + 0.5f;

            // Fills the reused carList by ref; it is cleared after the loop so the next scan
            // starts empty.
            Singleton<PlayerManager>.Instance.GetCarsInRange(this.controller.transform.position, this.Data_.Radius, ref this.carList, true);
            for (int i = 0, count = this.carList.Count; i < count; ++i)
            {
                if (this.carList[i].gameObject == this.controller.gameObject)
                {
                    continue;
                }
                // Cars already in the ElectricPulse state are skipped, so their effect and
                // slowdown are not applied again while it lasts.
                if (!this.carList[i].IsTorqueState(TorqueController.FactorType.ElectricPulse))
                {
                    ManagedEffect effect = GameManager.Instance.RaceManager.EffectManager.Play( EffectType.ElectroPulseFire, Vector3.zero, Quaternion.identity, this.goEffect.transform, this.carList[i].transform);
                    if (effect != null)
                    {
                        effect.SetDuration(0.5f);
                    }
                    this.carList[i].SetMoveState( TorqueController.FactorType.ElectricPulse, 0f, this.Data_.DecreaseTime, this.Data_.DecreaseRate, false);
                }
            }
            this.carList.Clear();
        }

        public void Use( TableData _data)
        {
            this.Data_ = _data;

            this.goEffect.SetActive(true);
            // For example, a Duration of 5 used at time 10 gives a FinishTime of 15.
            this.FinishTime = this.Data_.Duration + Time.time;
        }
        public void Reset()
        {
            this.Finish();
        }
        private void Finish()
        {
            this.goEffect.SetActive( false);
            this.FinishTime = 0f;
        }
    }
}
