using UnityEngine;

namespace Revolt3.Car
{
	/// <summary>
	/// Spring sway for a bone. dynamicPos chases a target point along boneAxis, and the tilt along
	/// z grows with car speed.
	/// </summary>
	public class JiggleBoneMax : MonoBehaviour 
	{
		private Transform _trans;
		private Vector3 dynamicPos = new Vector3();

		[HideInInspector]
		public Vector3 boneAxis = new Vector3(1.0f, 0.0f, 0.0f);	// Used to flag the X-negative direction for an axis.
		public float targetDistance = 2.0f;						// How far in the direction of the move should the target pos be placed?
		public float bStiffness = 0.1f;							// How hardcore should the swing/sway be?
		public float bMass = 0.9f;								// How much the spring will stretch. 
		public float bDamping = 0.75f;							// Should it go back and forth? The higher the value, the more jiggle that will happen.



		public  float bGravity;
		private Vector3 force = new Vector3();				// Holds the force used for spring physics.
		private Vector3 acc = new Vector3();					// Acceleration of the vector.
		private Vector3 vel = new Vector3();					// Velocity of the new position.

		// Squash and Stretch
		public bool		SquashAndStretch;
		public  float	sideStretch = 0.15f;
		public  float	frontStretch = 0.2f;

		public  float	SpeedAngle = 0.4f;

        public bool     debugMode = true;

		CarController	myCar;

		void Awake ()
		{
			_trans = transform;
			myCar = GetComponentInParent<CarController>();

			// Negated once in Awake, so the default (1,0,0) becomes (-1,0,0).
			boneAxis.x = boneAxis.x * -1;
			// Set the target distance and world dynamic pos.
			Vector3 target = _trans.position + _trans.TransformDirection(new Vector3(boneAxis.x * targetDistance,
				boneAxis.y * targetDistance, boneAxis.z * targetDistance));
			dynamicPos = target;
		}

		float	UpdateTime;

		void LateUpdate () 
		{
			if ( GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.None ) return;


			// 자주 처리되는 연산은 0.02 초마다 처리되도록한다.
			// 백그라운드로 나갔다 들어오면 시간 상으로 Time이 0으로 처리됨. >> 0으로 시작하게 됨.
			if ( UpdateTime > Time.time ) return;
			// Runs at most every 0.02 s, so the spring advances per time slice rather than per
			// frame.
			UpdateTime = Time.time + 0.02f;


            // e.g. speed 60 gives 0.2; capped at SpeedAngle (0.4 from speed 120 up), and
            // sign-flipped when moving forward.
            boneAxis.z	= Mathf.Min( myCar.CurrentSpeed / 300f, SpeedAngle );

			if ( myCar.IsForward )
				boneAxis.z *= -1;

            // With identity world rotation, TransformDirection below returns the vector unchanged,
            // so target is in world axes.
            _trans.rotation = new Quaternion();

			// Calculate the new target pos of the object.
			Vector3 target = _trans.TransformDirection(new Vector3(boneAxis.x * targetDistance,
				boneAxis.y * targetDistance, boneAxis.z * targetDistance));
			Vector3 dir = _trans.TransformDirection(new Vector3(0.0f, 1.0f, .0f));		// For gravity.
            Vector3 renewTarget = _trans.position + target;

            // Before the race starts, the spring is parked on its target so no sway builds up.
            if ( GameManager.Instance.RaceManager.IsRaceStart() == false )
			{
				_trans.localEulerAngles = Vector3.zero;
                dynamicPos = renewTarget;
				return;
			}

			
			// Calculate spring like physics.
            force.x = (  renewTarget.x - dynamicPos.x ) * bStiffness;
			acc.x = force.x / bMass;
			// Velocity is not decayed apart from this. bDamping 1 freezes it, and bMass must be
			// non-zero.
			vel.x += acc.x * (1.0f - bDamping);

            force.y = (  renewTarget.y - dynamicPos.y ) * bStiffness;
			// Constant downward pull of bGravity/10 per step.
			force.y -= bGravity / 10f;
			acc.y = force.y / bMass;
			vel.y += acc.y * (1.0f - bDamping);

            force.z = (  renewTarget.z - dynamicPos.z ) * bStiffness;
			acc.z = force.z / bMass;
			vel.z += acc.z * (1.0f - bDamping);
			

			// Move the target pos.
			dynamicPos += vel + force;
			
			//use the vector toward the new target position to make the object look at that position.
			_trans.LookAt(dynamicPos, dir);
			// Extra 90° yaw after LookAt turns the bone to face dynamicPos.
			_trans.Rotate(0, 90, 0);	// This fixes the rotation since things will be aligned on their forward axis, not the up axis. This is just me.
			

            if( debugMode )
            {
                // Debug.
			    Debug.DrawRay(transform.position, target, Color.blue);	// Shows the target pos for Bone.
			    Debug.DrawRay(transform.position, dir, Color.green);	// Shows the 'UP' vector for Bone.
                Debug.DrawRay( renewTarget, Vector3.up * 0.2f, Color.yellow);
                Debug.DrawRay( dynamicPos, Vector3.up * 0.2f, Color.red );
            }
		}
	}
}
