/*
 * Records a Rigidbody's position, rotation, velocity and kinematic flag in Start, and restores
 * them in Reset. Subclasses act on the shared Target and IsUsed. Start must have run before Reset,
 * or default values are restored.
 */
using UnityEngine;

namespace Revolt3.Effect
{
    public class Event_Base : MonoBehaviour
    {
        [SerializeField]
        protected Rigidbody Target;
        protected bool IsUsed;

        private Vector3 OriginalPos;
        private Quaternion OriginalRot;
        private bool OriginalIsKinematic;
        private Vector3 OriginalVelocity;

        protected void Start()
        {
            if(Target == null)
            {
                // Without a serialized Target, the first Rigidbody on this object or its children
                // is used.
                Target = GetComponentInChildren<Rigidbody>();
            }

            OriginalIsKinematic = Target.isKinematic;
            OriginalPos = Target.transform.position;
            OriginalRot = Target.transform.rotation;
            OriginalVelocity = Target.velocity;

            IsUsed = false;
        }

        public void Reset()
        {
            if(Target != null)
            {
                // Kinematic is switched on while the pose is restored, and the original flag is
                // put back last.
                Target.isKinematic = true;
                Target.velocity = OriginalVelocity;
                Target.transform.rotation = OriginalRot;
                Target.transform.position = OriginalPos;
                Target.isKinematic = OriginalIsKinematic;
            }

            IsUsed = false;
        }
    }
}
