/*
 * Throws the projectile in an arc under gravity. Initialize pitches it up by the given angle and
 * pushes it forward. Run checks each physics step for what lies ahead before the body moves. A
 * car, or a track or wall when maxBound is 0, is handed to Projectile.AffectToOthers. Otherwise
 * the projectile bounces, and it bounces more slowly as its lifetime runs out.
 */
using UnityEngine;
using Revolt3.Library;

namespace Revolt3.Projectile
{
	public class Parabola : MoveStrategy
	{
		#region Fields
		float shootAngle;
		float shootSpeed;
        int maxBound;
        Rigidbody rigidbody;
        Vector3 prevPos;
		#endregion

		#region Properties
		#endregion

		#region Constructors
        public Parabola(float angle, float speed, float bound = 0)
        {
            Type = TYPE.Parabola;
            // Only whether this is zero is used; it is not counted down per bounce.
            maxBound = (int)(bound);
            // Negated because a positive rotation about the right axis tilts the nose down.
            shootAngle = -angle; //intial angle
            shootSpeed = speed;  // initial velocity
        }
        #endregion

		#region Unity Functions
		#endregion

		#region Public Functions
        public override void Initialize(Projectile projectile, Transform target, float _duration)
        {
            base.Initialize(projectile, target, _duration);
            projectile.transform.Rotate(Vector3.right, shootAngle);
            rigidbody = projectile.GetComponent<Rigidbody>();
            rigidbody.useGravity = true;
            rigidbody.AddForce(projectile.transform.forward * shootSpeed);
            MoveTime = Time.time;
        }

        Vector3 current = Vector3.zero;
        Vector3 dir;
        RaycastHit raycastHit;
        float MoveTime;

        public override void Run(float _fixedDeltaTime)
        {
            dir = rigidbody.velocity;
            // power is the share of lifetime left: 1 at launch, 0.5 halfway, and below zero past
            // the end.
            float power = 1f - (Time.time - MoveTime) / duration_;

            // The ray length is the distance the body will cover this step, so a hit is found
            // before the body passes through.
            if (Physics.Raycast(projectile.transform.position, dir.normalized, out raycastHit, dir.magnitude * _fixedDeltaTime, Constants.LayerMask.WallTrackCarColliderBox))
            {
                if( raycastHit.collider.gameObject.IsTrackOrWallLayer())
                {
                    if (maxBound == 0)
                    { 
                        projectile.AffectToOthers(raycastHit.collider.gameObject);
                    }
                    else
                    {
                        Vector3 newDirectionVector = Vector3.Reflect(dir.normalized, raycastHit.normal);
                        if (power > 1)
                        {
                            power = 1;
                        }

                        if(power < 0.2f)
                        {
                            power = 0.2f;
                        }

                        // power is kept within 0.2 to 1. With shootSpeed 1000 at halfway, the
                        // bounce speed is 1000 * 0.5 * 0.1 = 50.
                        float reflectPower = shootSpeed * power * 0.1f;
                        rigidbody.velocity = newDirectionVector.normalized * reflectPower; 
                        dir = rigidbody.velocity.normalized;
                        projectile.transform.rotation = Quaternion.LookRotation(dir);
                    }
                }
                else
                {
                    projectile.AffectToOthers(raycastHit.collider.gameObject);
                }
            }
            else if(power < 0.1f)
            {
                // In the last tenth of its lifetime, with nothing ahead, adds an upward force
                // scaled by power.
                rigidbody.AddForce(Constants.Vec3.Up * shootSpeed * power);
            }
        }

		#endregion

		#region Private Functions
		#endregion
	}
}
