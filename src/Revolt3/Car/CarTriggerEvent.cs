/*
 * Classifies one of the car's trigger colliders at Start by its layer, tag and object name, then
 * routes trigger events to the owning CarController. The body box forwards item boxes, the nitro
 * trigger starts and ends near misses and reports perfect-race contacts, and super booster
 * colliders push sideways. Colliders stay enabled only while a race mode is active.
 */
using UnityEngine;

namespace Revolt3.Car
{
    public class CarTriggerEvent : MonoBehaviour
    {
        /// <summary>
        /// The role of this trigger, chosen once in Start; None makes every handler do nothing.
        /// </summary>
        public enum TYPE : int
        {
            None = 0,
            CarColliderBox,
            NitroMe,
            SuperBoosterL,
            SuperBoosterR,
            SuperBoosterC
        }

        private TYPE Type;
        private Collider col;
        public CarController CarControl { get; private set; }
        private float power;
        /// <summary>
        /// The side picked on entry by a centre booster, reused in OnTriggerStay so the push keeps
        /// one direction for the whole contact.
        /// </summary>
        private bool IsRight;

        void Start()
        {
            // A NitroTrigger-layer object counts as NitroMe only if it has that tag. On the
            // SuperBooster layer, the names "ColSuperBoosterL" and "ColSuperBoosterR" pick a side
            // and any other name becomes the centre type.
            if (this.gameObject.layer == Constants.Layer.NitroTrigger)
            {
                this.Type = this.CompareTag(Constants.Tag.NitroMe) ? TYPE.NitroMe : TYPE.None;
            }
            else if (this.gameObject.layer == Constants.Layer.CarColliderBox)
            {
                this.Type = TYPE.CarColliderBox;
            }
            else if (this.gameObject.layer == Constants.Layer.SuperBooster)
            {
                switch (this.name)
                {
                    case "ColSuperBoosterL":
                        this.Type = TYPE.SuperBoosterL;
                        break;
                    case "ColSuperBoosterR":
                        this.Type= TYPE.SuperBoosterR;
                        break;
                    default:
                        this.Type = TYPE.SuperBoosterC;
                        break;
                }
            }
            else
            {
                this.Type = TYPE.None;
            }

            // The controller may sit on this object or on a parent. If neither has one, every
            // trigger handler returns at once.
            this.CarControl = GetComponent<CarController>();
            if(this.CarControl == null)
            {
                this.CarControl = GetComponentInParent<CarController>();
            }
            this.col = GetComponent<Collider>();

            // Push strength: boosters use the car's right axis times 10.
            power = 10.0f;

            // A disabled collider raises no trigger events, so outside a race none of the handlers
            // below run.
            if (GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.None)
            {
                this.col.enabled = false;
            }
            else
            {
                this.col.enabled = true;
            }
        }

        void OnTriggerEnter(Collider other)
        {
            if(this.CarControl == null)
            {
                return;
            }
            switch (this.Type)
            {
                case TYPE.CarColliderBox:
                    // Only objects on the ItemBox layer are forwarded as race items.
                    if(other.gameObject.layer == Constants.Layer.ItemBox)
                    {
                        this.CarControl.OnTriggerEventRaceItem(other);
                    }
                    break;
                case TYPE.NitroMe:
                    // A rear-miss target starts a near miss here, and OnTriggerExit ends it;
                    // perfect-race contacts are reported only on entry.
                    if (other.CompareTag(Constants.Tag.NitroRearMissTarget))
                    {
                        this.CarControl.StartNitroNearMiss(other);
                    }
                    else if(other.CompareTag(Constants.Tag.NitroPerfectRace))
                    {
                        this.CarControl.NitroPerfectRace(other);
                    }
                    break;
                case TYPE.SuperBoosterL:
                    // Negating the right axis gives a push to the left.
                    this.SetForce(other, -this.CarControl.transform.right * power);
                    break;
                case TYPE.SuperBoosterR:
                    this.SetForce(other, this.CarControl.transform.right * power);
                    break;
                case TYPE.SuperBoosterC:
                    // Random.Range with ints excludes the upper bound, so this returns 0 or 1 and
                    // each side has an even chance.
                    if (Random.Range(0, 2).Equals(1))
                    {
                        this.IsRight = true;
                        this.SetForce(other, this.CarControl.transform.right * power);
                    }
                    else
                    {
                        this.IsRight = false;
                        this.SetForce(other, -this.CarControl.transform.right * power);
                    }
                    break;
            }
        }

        void OnTriggerStay(Collider other)
        {
            if (this.CarControl == null)
            {
                return;
            }
            // Repeats the entry push on every stay step. Body-box and nitro triggers do nothing
            // while inside.
            switch (this.Type)
            {
                case TYPE.SuperBoosterL:
                    this.SetForce(other, -this.CarControl.transform.right * power);
                    break;
                case TYPE.SuperBoosterR:
                    this.SetForce(other, this.CarControl.transform.right * power);
                    break;
                case TYPE.SuperBoosterC:
                    // Follows the side chosen on entry instead of choosing again.
                    if (this.IsRight)
                    {
                        this.SetForce(other, this.CarControl.transform.right * power);
                    }
                    else
                    {
                        this.SetForce(other, -this.CarControl.transform.right * power);
                    }
                    break;
            }
        }

        void OnTriggerExit(Collider other)
        {
            if (this.CarControl == null)
            {
                return;
            }
            switch (this.Type)
            {
                // Only the nitro trigger reacts to exits, closing the near miss opened in
                // OnTriggerEnter.
                case TYPE.NitroMe:
                    if (other.CompareTag(Constants.Tag.NitroRearMissTarget))
                    {
                        this.CarControl.EndNitroNearMiss(other);
                    }
                    break;
            }
        }

        private void SetForce(Collider other, Vector3 v_Vel)
        {
        }
    }
}
