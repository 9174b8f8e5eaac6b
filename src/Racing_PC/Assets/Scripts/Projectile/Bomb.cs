using System.Collections.Generic;
using UnityEngine;
using Revolt3.Car;

namespace Revolt3.Projectile
{
	/// <summary> Firework hit: blows up the cars within range of the projectile and stops them for a while. </summary>
	public class Bomb : Affect
	{
		private readonly float range_;
		private readonly float power_;
		private readonly float stopTime_;

		public Bomb(GameObject _projectile, float _range, float _power, float _stopTime) : base(_projectile)
		{
			range_ = _range;
			power_ = _power;
			stopTime_ = _stopTime;
		}

		public override void Execute(GameObject _target)
		{
			Vector3 pos = projectile_.transform.position;
			SoundMgr.Instance.PlayOnce(projectile_, SoundMgr.eItemSound.Firework_Boom, AudioRolloffMode.Linear);

			List<CarController> cars = GetCarsInRange(_target, range_);
			for (int i = 0; i < cars.Count; ++i)
			{
				if (ShieldHit(cars[i])) continue;
				cars[i].Explosion(power_, pos, range_, 1f);
				cars[i].StopMove(stopTime_, true);
			}
		}
	}
}
