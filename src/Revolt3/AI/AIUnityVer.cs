using UnityEngine;
using MyData.Data;
using Revolt3.Car;

namespace Revolt3.AI
{
	/// <summary>
	/// Drives a car: steers at its spline cursor (which runs ahead of the car on its driving line), slows down for
	/// sharp corners and behind a slower car in its AICollision box, steers around that car, drifts in drift areas
	/// and uses nitro in nitro areas, each by a roll of the area's rate and the car's AI setting (both in percent).
	/// CarController.AutoRace runs the same steps for the local player's auto race.
	/// </summary>
	public class AIUnityVer : MonoBehaviour
	{
		#region Values
		/// <summary> A driving line turned more than this (degrees) from the car's heading slows the car. </summary>
		private const float CORNER_ANGLE = 30f;

		private CarController carController_;
		private AICollision aiCollision_;
		private SplinePointByCursor splinePoint_;
		private bool isActive_;
		private bool isDriftArea_;
		private bool useNitro_;
		#endregion

		public void Init()
		{
			carController_ = GetComponent<CarController>();
			aiCollision_ = GetComponentInChildren<AICollision>(true);
			isActive_ = isDriftArea_ = useNitro_ = false;
		}

		public void Activate(bool _active)
		{
			isActive_ = _active;
		}

		public void SetSplinePoint(SplinePointByCursor _splinePoint)
		{
			splinePoint_ = _splinePoint;
		}

		void FixedUpdate()
		{
			if (!isActive_ || carController_ == null || splinePoint_ == null) return;
			if (ReplayMgr.Ins == null || ReplayMgr.Ins.IsReplayMode_) return;

			float speed = carController_.CurrentSpeed;
			float steer, accel;
			bool isBackMove, isDrift;
			UseNitro();
			BrakeControl(ref speed, out isBackMove);
			AvoidAccel(ref speed, out accel);
			AvoidSteer(out steer);
			CheckDrift(out isDrift);
			carController_.Move(steer, accel, 0f, 0f, isDrift);
		}

		#region Areas
		public void EnterDriftArea(bool _enter, float _rate)
		{
			RV3_AICarSettingTable setting = GetSetting();
			isDriftArea_ = _enter && setting != null && Roll(_rate, setting.AICarDriftUseRate);
		}

		public void EnterNitroArea(bool _enter, float _rate)
		{
			RV3_AICarSettingTable setting = GetSetting();
			useNitro_ = _enter && setting != null && Roll(_rate, setting.AICarNitroUseRate);
		}

		private static bool Roll(float _areaRate, float _useRate)
		{
			return Constants.Random.NextDouble() * 10000.0 < _areaRate * _useRate;
		}
		#endregion

		#region Driving steps
		/// <summary> Once per nitro area that won its roll, as soon as there is nitro. </summary>
		public void UseNitro()
		{
			if (!useNitro_ || carController_.Nitro.CurrentCapacity <= 0f) return;
			useNitro_ = false;
			carController_.NitroItemEvent();
		}

		/// <summary> _speed (the speed to keep) drops in a sharp corner; _isBackMove: the car goes the wrong way. </summary>
		public void BrakeControl(ref float _speed, out bool _isBackMove)
		{
			_isBackMove = splinePoint_ != null && splinePoint_.IsBackMoving();
			if (splinePoint_ == null) return;

			float angle = Library.Math.AngleOnXZPlane(transform.forward, splinePoint_.SplinePointDir);
			if (angle > CORNER_ANGLE)
				_speed *= CORNER_ANGLE / angle;
		}

		/// <summary> _speed drops by the crash avoid rate behind a slower car; _accel is 0 while the car is faster than _speed. </summary>
		public void AvoidAccel(ref float _speed, out float _accel)
		{
			CarController front = GetFrontCar();
			if (front != null && front.CurrentSpeed < _speed)
				_speed *= GetSetting().AICarCrashAvoidSpeedRate;
			_accel = carController_.CurrentSpeed > _speed ? 0f : 1f;
		}

		/// <summary> Toward the spline cursor, or beside it, on the far side of a car ahead. </summary>
		public void AvoidSteer(out float _steer)
		{
			_steer = 0f;
			if (splinePoint_ == null) return;

			Vector3 target = splinePoint_.SplinePointPos;
			CarController front = GetFrontCar();
			if (front != null)
			{
				Vector3 right = splinePoint_.SplinePointRight;
				float side = Vector3.Dot(front.transform.position - transform.position, right) > 0f ? -1f : 1f;
				target = front.transform.position + right * side * GetSetting().AICarFrontCrashArea;
			}

			Vector3 local = transform.InverseTransformPoint(target);
			float angle = Mathf.Atan2(local.x, local.z) * Mathf.Rad2Deg;
			float maxAngle = carController_.MaximumSteerAngle;
			_steer = maxAngle > 0f ? Mathf.Clamp(angle / maxAngle, -1f, 1f) : 0f;
		}

		/// <summary> Drifts through a drift area that won its roll. </summary>
		public void CheckDrift(out bool _isDrift)
		{
			_isDrift = isDriftArea_;
		}
		#endregion

		private RV3_AICarSettingTable GetSetting()
		{
			return aiCollision_ != null ? aiCollision_.CarSetting : null;
		}

		/// <summary> The nearest car in the AICollision box (while the box is on). </summary>
		private CarController GetFrontCar()
		{
			if (aiCollision_ == null || !aiCollision_.gameObject.activeInHierarchy || GetSetting() == null) return null;
			return aiCollision_.GetFrontCar();
		}
	}
}
