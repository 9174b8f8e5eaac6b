/*
 * Dead-reckons a remote car's target point from its last move packet: SetMoveState stores the
 * inputs and velocity and then places the transform, and FixedUpdate keeps moving it along that
 * velocity, snapping to the track when a raycast hits it.
 */
using UnityEngine;
using Revolt3.Mode;

namespace Revolt3
{
	public class MultiPointByCursor : AITarget
	{
		Vector3 velocity;
		Vector3 angularVelocity;
	
		MultiMgr.Move MoveInfo_;

		public Vector3 OriginalPosition;

		void Start()
		{
			MoveInfo_.steering_  = 0.0f;
			MoveInfo_.accel_     = 0.0f;
			MoveInfo_.footBrake_ = 1.0f;
			MoveInfo_.drift_     = false;
			MoveInfo_.booster_   = false;
		}

		public void SetMoveState( NotiMove info )
		{
			MoveInfo_.steering_  = info._steering;
			MoveInfo_.accel_     = info._accel;
			MoveInfo_.footBrake_ = info._footBrake;
			MoveInfo_.drift_     = info._Drift;
			MoveInfo_.booster_   = info._booster;

			this.velocity        = info.Velocity;
			this.angularVelocity = info.AngularVelocity;

			this.SetPosition( info.Position, info.EulerAngles );
		}

		/// <summary>
		/// Leads the reported position by 0.025 s of travel, so 40 units/s gives 1 unit, and snaps
		/// to the track 0.01 above the hit if one lies within that lead. It uses the stored
		/// velocity, which is why SetMoveState sets the velocity first.
		/// </summary>
		public void SetPosition( Vector3 _Pos, Vector3 _EulerAngles )
		{
			this.OriginalPosition = _Pos;

			float maxDistance = this.velocity.magnitude * 0.025f;
			if( Physics.Raycast( _Pos, this.velocity, out hit, maxDistance, Constants.LayerMask.Track ) )
			{
				Vector3 dirHit = hit.point;
				dirHit.y += 0.01f;
				trans_.position = dirHit;
			}
			else
			{
				trans_.position = _Pos + this.velocity * 0.025f;
			}
			
			trans_.rotation  = Quaternion.Euler( _EulerAngles );
		}

		/// <summary>
		/// Moves the point only and leaves OriginalPosition and rotation as they were.
		/// </summary>
		public void SetPosition( Vector3 _Pos )
		{
			trans_.position = _Pos;
		}

		RaycastHit hit;
		void FixedUpdate()
		{
			float maxDistance = this.velocity.magnitude * Time.deltaTime;
			if( Physics.Raycast( trans_.position, this.velocity, out hit, maxDistance, Constants.LayerMask.Track ) )
			{
				Vector3 dirHit = hit.point;
				dirHit.y += 0.01f;
				trans_.position = dirHit;
			}
			else
			{
				trans_.position = trans_.position + this.velocity * Time.deltaTime;
			}
		}
	}
}
