/*
 * Drives an ice bullet that flies from its owner's car along the ground, optionally homing on a
 * target object. It stops when its duration ends, when it hits another car, or when it meets a
 * wall head-on. Use places and aims the bullet. FixedUpdate moves it by a fixed step each physics
 * tick and bends it toward the target, and OnTriggerEnter decides what a hit does. An unshielded
 * car is either slowed directly or gets an ice zone, depending on iceZoneVisibleTime. Finish hides
 * the bullet so it can be reused.
 */
using Revolt3.Car;
using static Revolt3.Race.Item.IceBullet;
using UnityEngine;

namespace Revolt3.Projectile
{
    public class P_IceBullet : MonoBehaviour
    {
        Vector3 Forward;
        Vector3 ForwardDir;
        float Dis;
        float MaxDis;
        Vector3 BeforePos;

        private CarController Owner;
        private GameObject Target_ = null;

        [HideInInspector]
        public bool IsMove = false;
        AudioSource AS;

        private TableData tableData_;
        float EndTime = 0;

        RaycastHit raycastHit;

        /// <summary>
        /// FixedUpdate does nothing until this call stores the table data and owner and sets
        /// IsMove.
        /// </summary>
        public void Use(GameObject v_Owner, GameObject _Target, TableData _Data)
        {
            tableData_ = _Data;

            Target_ = _Target;
            Owner = v_Owner.GetComponentInParent<CarController>();
            this.gameObject.SetActive(true);
            transform.position = Owner.transform.position;


            // With a target, the bullet aims straight at it from the owner's position; otherwise
            // it fires along the owner's facing.
            if (Target_ != null)
            {
                ForwardDir = (Target_.transform.position - transform.position).normalized;
            }
            else
            {
                ForwardDir = Owner.transform.forward.normalized;
            }


            // Forward is the displacement added on each physics step, not a per-second velocity,
            // so ShootSpeed is measured in units per step.
            Forward = ForwardDir * tableData_.ShootSpeed;
            transform.rotation = Quaternion.LookRotation(ForwardDir);
            EndTime = 0;

            UpdateTime_ = Time.time + 0.1f;

            if (IsMove == false)
            {
                IsMove = true;
            }
        }

        public void Finish()
        {
            UISystem.uStage.UI.DisplayWarningMarker(false);
           
            
            gameObject.SetActive(false);
            IsMove = false;
        }
        float UpdateTime_;

        void FixedUpdate()
        {
            if (IsMove == false)
            {
                return;
            }

            // Time.deltaTime inside FixedUpdate is the fixed step, so EndTime counts physics time
            // since Use.
            EndTime += Time.deltaTime;
            if (EndTime > tableData_.Duration)
            {
                Finish();
            }


            if (Target_ != null && UpdateTime_ < Time.time)
            {
                UpdateTime_ = (Time.time + 0.1f);
                Vector3 l_Forward = (Target_.transform.position - transform.position).normalized;

                // Each correction turns the bullet at most 15 degrees. A 60 degree gap gives 15/60
                // = 0.25, so Slerp turns a quarter of the way. A gap of 15 degrees or less gives 1
                // or more (infinity when already aligned), which is clamped to 1 and snaps
                // straight onto the target direction.
                float l_Value = 15 / Vector3.Angle(ForwardDir, l_Forward);
                if (l_Value > 1)
                {
                    l_Value = 1;
                }

                ForwardDir = Vector3.Slerp(ForwardDir, l_Forward, l_Value);
                Forward = ForwardDir * tableData_.ShootSpeed;
                transform.rotation = Quaternion.LookRotation(ForwardDir);
            }

            transform.position += Forward;

            // Casts down from 3 units above on the wall and track layers, so after each step the
            // bullet sits on the surface below and follows slopes.
            Vector3 l_Pos = transform.position;
            l_Pos.y = l_Pos.y + 3;
            if (Physics.Raycast(l_Pos, Vector3.down, out raycastHit, 100, Constants.LayerMask.WallTrack))
            {
                transform.position = raycastHit.point;
            }
        }

        /// <summary>
        /// Takes a zone from ProjectileManager and gives it this shot's data and owner. It places
        /// the zone on the ground below _Pos, raised by AddGroundPos, or at _Pos itself when no
        /// ground lies within 100 units. The zone faces the bullet's heading.
        /// </summary>
        void CreateIceZone(Vector3 _Pos)
        {
            if (GameManager.Instance.RaceManager.ProjectileManager != null)
            {
                var l_Val = GameManager.Instance.RaceManager.ProjectileManager.GetIceZone();
                l_Val.InitData(tableData_, Owner);

                Vector3 l_Pos = _Pos;
                l_Pos.y = l_Pos.y + 3;
                if (Physics.Raycast(l_Pos, Vector3.down, out raycastHit, 100, Constants.LayerMask.WallTrack))
                {
                    l_Val.gameObject.transform.position = raycastHit.point + Constants.Vec3.AddGroundPos;
                }
                else
                {
                    l_Val.gameObject.transform.position = _Pos + Constants.Vec3.AddGroundPos;
                }
                l_Val.gameObject.transform.rotation = transform.rotation;


            }
        }

        public void OnTriggerEnter(Collider other)
        {
            CarController l_Val = other.GetComponentInParent<CarController>();

            // Ignores the firing car; colliders without a CarController fall through to the wall
            // check.
            if (Owner == l_Val)
                return;

            if (l_Val != null)
            {
                if (Owner.ControlType == CarController.Control.LocalPlayer)
                {
                    Debug.Log("!!! IceBullet OnTriggerEnter : l_other Name = " + l_Val.name
                                    + " Shield = " + l_Val.IsShield);
                }
                if (l_Val.UseShield == false)
                { 
                    // Parents the explosion effect to the hit car and scales it to half the car's
                    // body size.
                    var l_Explosion = GameManager.Instance.RaceManager.EffectManager.Play(Effect.EffectType.IceBulletExplosion, Vector3.zero, Quaternion.identity, l_Val.transform);
                    if (l_Explosion != null)
                    {
                        l_Explosion.SetScale(l_Val.BodyTable.BodySize * 0.5f);
                    }

                    if(tableData_.iceZoneVisibleTime > 0)
                    {
                        CreateIceZone(other.transform.position);
                    }
                    else
                    {
                        l_Val.SetMoveState(TorqueController.FactorType.IceBullet, tableData_.stopTime, tableData_.SlowTime, tableData_.SlowRate);
                    }

                    Finish();
                }
                else
                {

                    // A shielded car only shows a shield effect, and the bullet keeps flying.
                    GameManager.Instance.RaceManager.EffectManager.Play(Effect.EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, transform);
                }
            }
            else if (other.gameObject.layer == Constants.Layer.Wall)
            {
                // Only a wall within 6 units straight ahead stops the bullet, so side contacts
                // while sliding along a wall do not end it.
                if (Physics.Raycast(transform.position, ForwardDir, out raycastHit, 6, Constants.LayerMask.Wall))
                {
                    if (tableData_.iceZoneVisibleTime > 0)
                    {
                        CreateIceZone(transform.position);
                    }
                    Finish();
                }
            }



        }
    }
}
