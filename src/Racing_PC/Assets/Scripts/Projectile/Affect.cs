using System.Collections.Generic;
using UnityEngine;
using Revolt3.Car;
using Revolt3.Effect;

namespace Revolt3.Projectile
{
	/// <summary> What a projectile does to what it hits (Projectile.AffectToOthers): Bomb, WaterPrison, Slide. </summary>
	public abstract class Affect
	{
		protected GameObject projectile_;
		protected GameObject owner_;

		protected Affect(GameObject _projectile)
		{
			projectile_ = _projectile;
		}

		public void SetOwner(GameObject _owner)
		{
			owner_ = _owner;
		}

		/// <summary> _target: the object hit, a car or the track or a wall. </summary>
		public abstract void Execute(GameObject _target);

		/// <summary> The cars within _range of the projectile and the car hit, but the owner. </summary>
		protected List<CarController> GetCarsInRange(GameObject _target, float _range)
		{
			List<CarController> cars = new List<CarController>();
			PlayerManager.Instance.GetCarsInRange(projectile_.transform.position, _range, ref cars, true);
			CarController hit = _target != null ? _target.GetComponentInParent<CarController>() : null;
			if (hit != null && !cars.Contains(hit)) cars.Add(hit);
			if (owner_ != null) cars.Remove(owner_.GetComponentInParent<CarController>());
			return cars;
		}

		/// <summary> A shield takes the hit (and a charge) instead of the car. </summary>
		protected static bool ShieldHit(CarController _car)
		{
			if (_car.UseShield == false) return false;
			GameManager.Instance.RaceManager.EffectManager.Play(EffectType.ShieldExplosion, Vector3.up, Quaternion.identity, _car.transform);
			return true;
		}
	}
}
