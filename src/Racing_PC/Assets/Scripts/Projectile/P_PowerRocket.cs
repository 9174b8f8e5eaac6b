/*
 * Runs a two-phase rocket. It first rises above its owner for one second. It then vanishes,
 * reappears 20 units above the car that PlayerManager returns for index 1, and dives at that car
 * until its trigger touches something. Use starts the rise, UpFinish ends it and StartDown begins
 * the dive. OnTriggerEnter explodes the rocket near the target and hands the blast to
 * PlayerManager. IsUp selects the phase, and IsMove gates all movement.
 */
using Revolt3.Car;
using static Revolt3.Race.Item.PowerRocket;
using UnityEngine;

namespace Revolt3.Projectile
{
    public class P_PowerRocket : MonoBehaviour
    {
        Vector3 Forward;
        Vector3 ForwardDir;
        float Dis;
        float MaxDis;
        Vector3 BeforePos;
        Vector3 DownStartPos = new Vector3(0, 20, 0);
        Vector3 UpStartPos = new Vector3(0, 1, 0);

        private CarController Owner;
        private CarController Target_;

        [HideInInspector]
        public bool IsMove = false;
        AudioSource AS;

        private TableData tableData_;
        float EndTime = 0;

        RaycastHit raycastHit;
        float UpdateTime_;

        bool IsUp = false;
        float ShootSpeed_ = 1f;
        float DownSpeed = 0;
        float Duration = 1f;


        Vector3 InitDownPos;

        public void Use(GameObject v_Owner, TableData _Data)
        {
            IsUp = true;
            tableData_ = _Data;
            Owner = v_Owner.GetComponentInParent<CarController>();


            SoundMgr.Instance.PlayOnce(v_Owner, SoundMgr.eItemSound.Roket_Fire, AudioRolloffMode.Linear);

            Target_ = null;

            // The rise starts one unit above the owner and moves one unit straight up per physics
            // step, since Forward is not scaled.
            transform.position = Owner.transform.position + UpStartPos;
            
            ForwardDir = Constants.Vec3.Up;


            Forward = ForwardDir;
            transform.rotation = Quaternion.LookRotation(ForwardDir);
            gameObject.SetActive(true);
            EndTime = 0;

            UpdateTime_ = Time.time + 0.1f;

            IsMove = true;
        }

        void UpFinish()
        {
            IsUp = false;
            IsMove = false;
            gameObject.SetActive(false);

            // If this car is missing or is the owner, the rocket stays hidden and inactive, and no
            // dive happens.
            Target_ = Library.Singleton<PlayerManager>.Instance.GetPlayer(1);


            if (Target_ != null && Target_ != Owner)
            {
                Target_.ShowItemEffect(Owner);
                transform.position = Target_.transform.position + DownStartPos;
                StartDown();
            }
        }

        void StartDown()
        {
            if (Target_ == null)
                return;

            SoundMgr.Instance.PlayOnce(Target_.gameObject, SoundMgr.eItemSound.Roket_Down, AudioRolloffMode.Linear);

            gameObject.SetActive(true);
            InitDownPos = Target_.transform.position - transform.position;
            ForwardDir = InitDownPos.normalized;


            Forward = ForwardDir * ShootSpeed_;
            transform.rotation = Quaternion.LookRotation(ForwardDir);
            EndTime = 0;

            UpdateTime_ = Time.time + 0.1f;
            IsMove = true;
        }

        public void Finish()
        {
            if (UISystem.uStage.UI != null)
            {
                UISystem.uStage.UI.DisplayWarningMarker(false);
            }
            gameObject.SetActive(false);
            IsMove = false;
        }

        void FixedUpdate()
        {
            if (IsMove == false)
            {
                return;
            }
            if (IsUp == true)
            {
                EndTime += Time.deltaTime;
                // The rise length is the fixed one-second Duration, not a value from the table.
                if (EndTime > Duration)
                {
                    UpFinish();
                }
            }
            else
            {
                if (Target_ != null)
                {
                    // Leads the target by one step of its velocity and re-aims every step, so the
                    // dive tracks a moving car.
                    Vector3 l_Forward = (Target_.transform.position + Target_.Velocity * Time.deltaTime) - transform.position;
                    ForwardDir = l_Forward.normalized;
                    // The step length is at least ShootSpeed_ (1) and grows with target speed. A
                    // target moving at 40 gives 40 * 0.05 = 2 units per step.
                    Forward = ForwardDir * Mathf.Max(ShootSpeed_, Target_.RigidbodyVelocityMagnitude * 0.05f);
                    transform.rotation = Quaternion.LookRotation(ForwardDir);
                }
            }

            transform.position += Forward;


        }

        public void OnTriggerEnter(Collider other)
        {
            // Contacts during the rise are ignored.
            if (IsUp == true)
                return;

            Vector3 l_ExplosionPos = transform.position;
            l_ExplosionPos.y = l_ExplosionPos.y + 3;
            // The explosion point is the track below the rocket, or the rocket's own position when
            // no track lies within 100 units. Either way it is shifted by a tenth of a second of
            // the target's velocity and raised by AddGroundPos.
            if (Physics.Raycast(l_ExplosionPos, Vector3.down, out raycastHit, 100, Constants.LayerMask.Track))
            {
                l_ExplosionPos = raycastHit.point + Target_.Velocity * 0.1f + Constants.Vec3.AddGroundPos;
                GameManager.Instance.RaceManager.EffectManager.Play(Effect.EffectType.PowerRocketExplosion, l_ExplosionPos, Quaternion.identity);
            }
            else
            {
                l_ExplosionPos = l_ExplosionPos + Target_.Velocity * 0.1f + Constants.Vec3.AddGroundPos;
                GameManager.Instance.RaceManager.EffectManager.Play(Effect.EffectType.PowerRocketExplosion, l_ExplosionPos, Quaternion.identity);
            }

            // The warning marker is hidden when the check over explosionRange returns false.
            if (Library.Singleton<PlayerManager>.Instance.ExplosionRangeCheck(l_ExplosionPos, tableData_.explosionRange) == false 
                && UISystem.uStage.UI !=null)
            {
                UISystem.uStage.UI.DisplayWarningMarker(false);
            }

            // Applies the blast through PlayerManager, using power, range and upward lift from the
            // table, then hides the rocket.
            Library.Singleton<PlayerManager>.Instance.Explosion(null, tableData_.explosionPower, l_ExplosionPos, tableData_.explosionRange, tableData_.explosionUpward);
            Finish();
        }

    }
}
