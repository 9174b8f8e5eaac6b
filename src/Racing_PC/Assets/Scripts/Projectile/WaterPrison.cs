using System.Collections.Generic;
using UnityEngine;
using Revolt3.Car;
using Revolt3.Effect;

namespace Revolt3.Projectile
{
	/// <summary> Water bomb hit: the cars within range are held in a water bubble for the stop time. </summary>
	public class WaterPrison : Affect
	{
		private readonly float range_;
		private readonly float stopTime_;

		public WaterPrison(GameObject _projectile, float _range, float _stopTime) : base(_projectile)
		{
			range_ = _range;
			stopTime_ = _stopTime;
		}

		public override void Execute(GameObject _target)
		{
			SoundMgr.Instance.PlayOnce(projectile_, SoundMgr.eItemSound.WaterBomb_Boom, AudioRolloffMode.Linear);

			List<CarController> cars = GetCarsInRange(_target, range_);
			for (int i = 0; i < cars.Count; ++i)
			{
				if (ShieldHit(cars[i])) continue;
				cars[i].Freeze(stopTime_);
				ManagedEffect effect = GameManager.Instance.RaceManager.EffectManager.Play(EffectType.WaterPrison, Vector3.zero, Quaternion.identity, cars[i].transform);
				if (effect != null) effect.SetDuration(stopTime_);
			}
		}
	}
}
