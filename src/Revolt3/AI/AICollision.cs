using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3.Car;

namespace Revolt3.AI
{
	/// <summary>
	/// The trigger box in front of a car (its "AI" child): it holds the cars inside it, which the driver avoids.
	/// The box is AICarFrontCrashArea wide and AICarCrashAvoidDistance long.
	/// </summary>
	public class AICollision : MonoBehaviour
	{
		private CarController owner_;
		private readonly List<CarController> cars_ = new List<CarController>();

		/// <summary> The car's driving table (also the player's, for the auto race). </summary>
		public RV3_AICarSettingTable CarSetting { get; private set; }

		public void Setting(RV3_AICarSettingTable _setting)
		{
			owner_ = GetComponentInParent<CarController>();
			cars_.Clear();
			CarSetting = _setting;
			if (_setting == null) return;

			BoxCollider box = GetComponent<BoxCollider>();
			if (box != null)
			{
				box.size = new Vector3(_setting.AICarFrontCrashArea, box.size.y, _setting.AICarCrashAvoidDistance);
				box.center = new Vector3(0f, box.center.y, _setting.AICarCrashAvoidDistance * 0.5f);
			}
		}

		/// <summary> The nearest car in the box, or null. </summary>
		public CarController GetFrontCar()
		{
			CarController nearest = null;
			float nearestSqr = float.MaxValue;
			cars_.RemoveAll(_car => _car == null);
			for (int i = 0; i < cars_.Count; ++i)
			{
				float sqr = (cars_[i].transform.position - transform.position).sqrMagnitude;
				if (sqr < nearestSqr)
				{
					nearestSqr = sqr;
					nearest = cars_[i];
				}
			}
			return nearest;
		}

		void OnTriggerEnter(Collider _other)
		{
			CarController car = _other.GetComponentInParent<CarController>();
			if (car != null && car != owner_ && !cars_.Contains(car))
				cars_.Add(car);
		}

		void OnTriggerExit(Collider _other)
		{
			CarController car = _other.GetComponentInParent<CarController>();
			if (car != null)
				cars_.Remove(car);
		}

		void OnDisable()
		{
			cars_.Clear();
		}
	}
}
