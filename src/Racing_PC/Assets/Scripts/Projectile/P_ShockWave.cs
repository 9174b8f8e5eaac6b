/*
 * Moves a shock wave forward from its owner's car along the ground for shotTime seconds, bouncing
 * off walls. It blasts every unshielded car it passes through, other than the owner. Use copies
 * the owner's pose and sets the per-step displacement. FixedUpdate moves the wave, reflects it off
 * walls and snaps it to the track. OnTriggerEnter applies the effect without ending the wave, so
 * one wave can hit several cars.
 */
using Revolt3.Car;
using static Revolt3.Race.Item.ShockWave;
using UnityEngine;

namespace Revolt3.Projectile
{
    public class P_ShockWave : MonoBehaviour
    {
        Vector3 Forward;
        Vector3 ForwardDir;
        float ForwardMagnitude;
        float Dis;
        float MaxDis;
        Vector3 BeforePos;

        private CarController Owner;

        [HideInInspector]
        public bool IsMove = false;
        AudioSource AS;

        private TableData data_;



        float EndTime = 0;

        RaycastHit raycastHit;


        public void Use(GameObject v_Owner, TableData _data)
        {
            data_ = _data;

            gameObject.SetActive(true);
            Owner = v_Owner.GetComponentInParent<CarController>();

            transform.position = Owner.transform.position;
            transform.rotation = Owner.transform.rotation;

            Forward = Owner.transform.forward * data_.shotSpeed;
            ForwardDir = Owner.transform.forward;
            // The step length doubles as the wall ray distance, so a wall is seen before the wave
            // would pass it in one step.
            ForwardMagnitude = Forward.magnitude;

            EndTime = 0;

            if (IsMove == false)
            {
                IsMove = true;
            }
        }

        public void Finish()
        {
            if(UISystem.uStage.UI !=null)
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

            EndTime += Time.deltaTime;
            // Time.deltaTime here is the physics step, so shotTime counts seconds since Use.
            if (EndTime > data_.shotTime)
            {
                Finish();
            }

            // On a wall hit the wave does not move this step. It turns 90% of the way toward the
            // mirrored direction, and its speed stays the same because reflection keeps the
            // vector's length.
            if (Physics.Raycast(transform.position, ForwardDir, out raycastHit, ForwardMagnitude, Constants.LayerMask.Wall))
            {
                Vector3 g_NewForward = Vector3.Reflect(Forward, raycastHit.normal);
                Forward = Vector3.Slerp(Forward, g_NewForward, 0.9f);
                ForwardDir = Forward.normalized;
                ForwardMagnitude = Forward.magnitude;
                transform.rotation = Quaternion.LookRotation(Forward);
            }
            else
            {
                transform.position += Forward;
            }

            Vector3 l_Pos = transform.position;
            l_Pos.y = l_Pos.y + 3;
            // Keeps the wave on the track surface by casting down from 3 units above.
            if (Physics.Raycast(l_Pos, Vector3.down, out raycastHit, 100, Constants.LayerMask.Track))
            {
                transform.position = raycastHit.point;
            }
        }

        public void OnTriggerEnter(Collider other)
        {
            CarController l_Val = other.GetComponentInParent<CarController>();

            if (Owner == l_Val)
                return;

            if (l_Val != null)
            {
                if (l_Val.UseShield == false)
                {
                    // The blast origin is 80% of the way from the wave to the car.
                    Vector3 l_Pos = Vector3.Slerp(transform.position, other.transform.position, 0.8f);
                    l_Val.Explosion(data_.explosionPower, l_Pos, data_.explosionRange, data_.explosionUpward);
                    l_Val.SetMoveState(TorqueController.FactorType.ShockWave, data_.stopTime, data_.SlowTime, data_.SlowRate);
                    SoundMgr.Instance.PlayOnce(l_Val.gameObject, SoundMgr.eItemSound.Shoke_Boom, AudioRolloffMode.Linear);
                }
                else
                {

                    // Shielded cars only get a shield effect.
                    GameManager.Instance.RaceManager.EffectManager.Play(Effect.EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, l_Val.transform);
                }
            }
        }

    }
}
