/*
 * Clears the inherited Target's isKinematic on any trigger entry, so the body stays still until
 * something enters the trigger. Event_Base.Reset restores it.
 */
using UnityEngine;

namespace Revolt3.Effect
{
    [AddComponentMenu("Revolt3/Event/Kinematic Off")]
    public class Event_KinematicOff : Event_Base
    {
        // Use this for initialization
        void Start()
        {
            // This private Start hides the base one, so the base capture runs only through this
            // explicit call.
            base.Start();
        }

        public void OnTriggerEnter(Collider other)
        {
            if(Target.isKinematic)
                Target.isKinematic = false;
        }
    }
}
