using UnityEngine;
using Revolt3.Car;

namespace Revolt3.Projectile
{
	/// <summary> Butter (oil) hit: the car slides, its angular drag changed, for the effect time. </summary>
	public class Slide : Affect
	{
		private readonly float duration_;
		private readonly float angularDrag_;

		public Slide(GameObject _projectile, float _duration, float _angularDrag) : base(_projectile)
		{
			duration_ = _duration;
			angularDrag_ = _angularDrag;
		}

		public override void Execute(GameObject _target)
		{
			CarController car = _target != null ? _target.GetComponentInParent<CarController>() : null;
			if (car == null || ShieldHit(car)) return;
			car.Slide(duration_, angularDrag_);
		}
	}
}
