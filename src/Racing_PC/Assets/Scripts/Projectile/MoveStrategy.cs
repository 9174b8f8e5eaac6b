/*
 * Base class for projectile movement. Projectile calls Initialize once with itself, a target and
 * its lifetime, then Run on each physics step, then Release at the end. Overrides of Initialize
 * call the base first so that these fields are set.
 */
using UnityEngine;

namespace Revolt3.Projectile
{
	public abstract class MoveStrategy
	{
		#region Fields
		protected Projectile projectile;
        protected float duration_;
		#endregion

		#region Properties
		public TYPE Type { get; protected set; }
		public Transform target { get; protected set; }
		#endregion

		#region Constructors
		public MoveStrategy()
		{
			// Subclass constructors overwrite this with their own tag.
			Type = TYPE.None;
		}
		#endregion

		#region Unity Functions
		#endregion

		#region Public Functions
		public virtual void Initialize(Projectile projectile, Transform target, float _duration)
		{
			this.projectile = projectile;
			this.target = target;
            this.duration_ = _duration;
		}

		public abstract void Run(float _fixedDeltaTime);

		public virtual void Release()
		{
			
		}
		#endregion

		#region Private Functions
		#endregion

        public enum TYPE
        {
            None, Parabola,FollowTarget,GoStraight
        }
	}
}
