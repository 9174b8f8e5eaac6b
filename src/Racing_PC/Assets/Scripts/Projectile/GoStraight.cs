/*
 * A move strategy that launches the projectile along a fixed direction. Initialize gives its
 * rigidbody a single push of direction times speed. Run does nothing afterwards, so physics alone
 * carries the projectile until Projectile releases it.
 */
using UnityEngine;

namespace Revolt3.Projectile
{
	public class GoStraight : MoveStrategy
	{
		#region Fields
        private Vector3 direction;
        private float shootSpeed;
        #endregion

		#region Constructors
        public GoStraight(float speed, Vector3 direction)
        {
            Type = TYPE.GoStraight;
            this.shootSpeed = speed;
            this.direction = direction;
        }
        #endregion

        #region Unity Functions
		#endregion

		#region Public Functions
        public override void Initialize(Projectile projectile, Transform target, float _duration)
        {
            base.Initialize(projectile, target, _duration);
            // The direction is not normalized here, so its length also scales the push.
            projectile.GetComponent<Rigidbody>().AddForce(direction * shootSpeed);
        }


        public override void Run(float _fixedDeltaTime)
        {
           
        }
		#endregion

		#region Private Functions
		#endregion
    }
}
