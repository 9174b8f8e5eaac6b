using UnityEngine;

namespace Revolt3.Projectile
{
	/// <summary>
	/// Homing flight: leaves at the shoot angle, then turns toward the target (at most TURN_SPEED degrees a second)
	/// at a steady speed, and hits it on arrival.
	/// </summary>
	public class FollowTarget : MoveStrategy
	{
		#region Fields
		private const float TURN_SPEED = 150f;

		private float shootAngle;
		private float shootSpeed;
		private Rigidbody rigidbody;
		#endregion

		#region Constructors
		public FollowTarget(float angle, float speed)
		{
			Type = TYPE.FollowTarget;
			shootAngle = -angle;
			shootSpeed = speed;
		}
		#endregion

		#region Public Functions
		public override void Initialize(Projectile projectile, Transform target, float _duration)
		{
			base.Initialize(projectile, target, _duration);
			projectile.transform.Rotate(Vector3.right, shootAngle);
			rigidbody = projectile.GetComponent<Rigidbody>();
			rigidbody.useGravity = false;
			rigidbody.velocity = projectile.transform.forward * shootSpeed;
		}

		public override void Run(float _fixedDeltaTime)
		{
			Transform trans = projectile.transform;
			Vector3 forward = trans.forward;
			if (target != null)
			{
				Vector3 toTarget = target.position - trans.position;
				if (toTarget.magnitude <= shootSpeed * _fixedDeltaTime)
				{
					projectile.AffectToOthers(target.gameObject);
					return;
				}

				float angle = Vector3.Angle(forward, toTarget);
				if (angle > 0f)
				{
					forward = Vector3.Slerp(forward, toTarget.normalized, Mathf.Min(1f, TURN_SPEED * _fixedDeltaTime / angle)).normalized;
					trans.rotation = Quaternion.LookRotation(forward);
				}
			}
			rigidbody.velocity = forward * shootSpeed;
		}

		public override void Release()
		{
			if (rigidbody != null) rigidbody.velocity = Vector3.zero;
		}
		#endregion
	}
}
