using UnityEngine;
using static Revolt3.Mode.MultiMgr;

namespace Revolt3.Car
{
	/// <summary>
	/// Drives a networked car. ReceiveMove stores the latest input and velocity, and FixedUpdate
	/// pulls the car toward the synced spline point.
	/// </summary>
	[RequireComponent(typeof(CarController))]
	public class MultiControl : MonoBehaviour 
	{
		CarController		carController;

		Move				MoveInfo_;

		Vector3				Distance;
		Vector3				velocity;

		bool				IsStartRace;

		float				magnitude_;

		RaycastHit			hit;

		bool				IsHit;


		void Start () 
		{
			carController = GetComponent<CarController>();

			MoveInfo_.steering_ = 0f;
			MoveInfo_.accel_ = 0f;
			// Full foot brake and no input until the first move notice arrives.
			MoveInfo_.footBrake_ = 1f;
			MoveInfo_.drift_ = false;
			MoveInfo_.booster_ = false;
		}

		void OnDestroy()
		{
		}

		public void ReceiveMove( NotiMove info  )
		{
			IsStartRace 		= true;
			MoveInfo_.steering_ = info._steering;
			MoveInfo_.accel_ 	= info._accel;
			MoveInfo_.footBrake_ = info._footBrake;
			MoveInfo_.drift_ 	= info._Drift;
			MoveInfo_.booster_	= info._booster;
			velocity			= info.Velocity;
			// While this stays 0, FixedUpdate does no position correction.
			magnitude_			= velocity.magnitude;
			transform.rotation 	= Quaternion.Euler( info.EulerAngles );

			if( IsHit == true )
			{
                Debug.LogError( "!!! ReceiveMove : position = " + transform.position + ", SplinePointPos = " + info.Position + ", magnitude_ = " + magnitude_ );
			}


/*******************************************************************************************************
 * Modify racing position information.
 * The adjusted position is used while drifting
 * */
			carController.MuliPoint_.SetMoveState( info );
		}

		public void	SetPosition( Vector3 _Pos, Vector3 _EulerAngles )
		{
			transform.rotation = Quaternion.Euler( _EulerAngles );
			carController.MuliPoint_.SetPosition( _Pos, _EulerAngles );
        }


/*******************************************************************************************************
 * 다중 사용자간의 NitroItem 정보 불일치로 호출.
 * ******/
		public void UseNitro( NotiItemUseNitro _Info )
		{
			// 현재 위치 정보.
			SetPosition( _Info.Position, _Info.EulerAngles ); 

			carController.Nitro.CurrentCapacity = _Info.CurrentCapacity;

			// CurrentCapacity = 0 이지만 UI 연동엔 문제 없음.
			carController.NitroItemEvent();
		}

		void FixedUpdate()
		{
			float	deltaTime = Time.deltaTime;

			// 마지막 이동 속도가 존재할 경우 ( 0일 경우 이동 처리 ). >> 정지 상태로 게임 시작하는 현상 발생.
			if( magnitude_ != 0 )
			{
/*******************************************************************************************************
 * 감정 상황 보정 처리.
 * */
				Vector3		t = transform.position;
				// The wall ray starts 1 unit above the car; direction is still measured from the
				// car's own position.
				t.y += 1f;
				Vector3		dirVector 		= carController.MuliPoint_.SplinePointPos - transform.position;
				Vector3		direction 		= dirVector.normalized;
				// Squared distance, so the thresholds below are 10, about 7.07 and about 4.47
				// units.
				float		distance		= dirVector.sqrMagnitude;


/*******************************************************************************************************
 * 10 이상 포인트 저장 위치와 현재 차량 위치 차이날 경우.
 * ***/
				if( distance > 100f )
				{
					// More than 10 units off, the car snaps to the stored position instead of
					// being moved step by step.
					transform.position = carController.MuliPoint_.OriginalPosition;
				}
				else
				{
					// Step length for this tick, e.g. speed 20 × 0.02 s = 0.4 units, raised by 20%
					// or 10% when further behind.
					float		len		= ( magnitude_ * deltaTime );

					if( distance > 50 ) 
                    {
						len *= 1.2f;
                    }
					else if( distance > 20 ) 
                    {
                        len *= 1.1f;
                    }
/*******************************************************************************************************
 * 진행 방향에 벽 존재 처리 방법 : 
 * ***/
					if( ! Physics.Raycast( t, direction, out hit, len, Constants.LayerMask.Track | Constants.LayerMask.Wall ) )
					{
/*******************************************************************************************************
 * 진행 방향에 벽 존재하지 않을 경우 : position refined 
 * ***/
						transform.position = Vector3.MoveTowards( transform.position, carController.MuliPoint_.SplinePointPos, len );
					}
					else if( hit.collider.gameObject.layer == Constants.Layer.Wall )
					{
/*******************************************************************************************************
 * 벽 충돌 예상 처리 불가. Need ( consider angle )
 * 목표치와 Car 사이에 또 다른 벽 존재  >> Position 보정 불가.
 * ***/
						float	_dis	= Vector3.Distance( transform.position, carController.MuliPoint_.SplinePointPos );

						// A ray cast back from the target toward the car snaps the car only when a
						// wall lies between them; otherwise the car stays put this tick. A track
						// hit goes to the last branch and rolls the car back.
						if( Physics.Raycast( carController.MuliPoint_.SplinePointPos, -direction, out hit, _dis, Constants.LayerMask.Wall ) )
						{
/*******************************************************************************************************
 * Position 강제 보정.
 * ***/
							transform.position = carController.MuliPoint_.OriginalPosition;
						}
					}
					else
					{
/*******************************************************************************************************
 * Rollback position!!!
 * ***/
						transform.position = carController.MuliPoint_.OriginalPosition;
					}
				}
			}

			// Move effects start only after the first move notice.
			if( IsStartRace == true ) 
			{ 
				carController.MoveEffectInMulti( MoveInfo_.steering_, MoveInfo_.drift_, deltaTime );
			}
		}
	}
}
