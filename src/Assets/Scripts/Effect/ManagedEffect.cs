using UnityEngine;
using Revolt3.Library;

namespace Revolt3.Effect
{
	/// <summary>
	/// A particle effect that EffectManager (or a projectile) plays. It runs for its particles' length (a looping
	/// one until Reset), or for the time SetDuration gives, then stops and goes back to the pool it came from. With a target it keeps facing it.
	/// </summary>
	public class ManagedEffect : MonoBehaviour
	{
		#region Values
		private MemoryPoolForGameObject owner_;
		private ParticleSystem[] particles_;
		private Vector3 baseScale_;
		private Transform target_;
		private float endTime_ = -1f;	// -1: plays until Reset
		#endregion

		void Awake()
		{
			Init();
		}

		private void Init()
		{
			if (particles_ != null) return;
			particles_ = GetComponentsInChildren<ParticleSystem>(true);
			baseScale_ = transform.localScale;
		}

		void Update()
		{
			if (target_ != null)
				transform.LookAt(target_);

			if (endTime_ >= 0f && Time.time >= endTime_)
				Reset();
		}

		public void SetOwner(MemoryPoolForGameObject _owner)
		{
			owner_ = _owner;
		}

		public void Restart(EffectType _type, Transform _target)
		{
			Init();
			target_ = _target;
			transform.localScale = baseScale_;

			float duration = 0f;
			for (int i = 0; i < particles_.Length; ++i)
			{
				particles_[i].Clear();
				particles_[i].Play();
				if (particles_[i].loop) duration = -1f;
				else if (duration >= 0f) duration = Mathf.Max(duration, particles_[i].startDelay + particles_[i].duration + particles_[i].startLifetime);
			}
			endTime_ = duration < 0f ? -1f : Time.time + duration;
		}

		/// <summary> Plays for _duration seconds from now. </summary>
		public void SetDuration(float _duration)
		{
			endTime_ = Time.time + _duration;
		}

		public void SetScale(float _scale)
		{
			Init();
			transform.localScale = baseScale_ * _scale;
		}

		/// <summary> Stops the effect; a pooled one goes back to its pool. </summary>
		public void Reset()
		{
			Init();
			endTime_ = -1f;
			target_ = null;
			for (int i = 0; i < particles_.Length; ++i)
			{
				particles_[i].Stop();
			}
			if (owner_ != null)
				owner_.Release(gameObject);
		}
	}
}
