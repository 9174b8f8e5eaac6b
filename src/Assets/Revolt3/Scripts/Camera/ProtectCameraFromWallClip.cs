using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Cameras {
    // This script is designed to be placed on the root object of a camera rig,
    // comprising 3 gameobjects, each parented to the next:

    // 	Camera Rig
    // 		Pivot
    // 			Camera
    public class ProtectCameraFromWallClip:MonoBehaviour {
        public bool visualiseInEditor;                           // toggle for visualising the algorithm through lines for the raycast in the editor
        public float clipMoveTime = 0.05f;                       // time taken to move when avoiding cliping (low value = fast, but potentially unstable)
        public float returnTime = 0.4f;                          // time taken to move back towards desired position, when not clipping (typically should be a higher value than clipMoveTime)
        public float sphereCastRadius = 0.1f;                    // the radius of the sphere used to test for object between camera and target
        public float closestDistance = 0.5f;                     // the closest distance the camera can be from the target
        public string dontClipTag = "Player";                    // don't clip against objects with this tag (useful for not clipping against the targeted object)

        private Transform m_Cam;                                  // the transform of the camera
        private Transform m_Pivot;                                // the point at which the camera pivots around
        private float m_OriginalDist;                             // the original distance to the camera before any modification are made
        private float m_MoveVelocity;                             // the velocity at which the camera moved
        private float m_CurrentDist;                              // the current distance from the camera to the target
        private Ray m_Ray = new Ray();                            // the ray used in the lateupdate for casting between the camera and the target
        private RaycastHit[] m_Hits;                              // the hits between the camera and the target
        private RayHitComparer m_RayHitComparer;                  // a custom comparer for the RaycastHits, so we can allow for objects between
        // the camera and target if they are set to dontClipTag
        private Vector3 camForward;
        private Vector3 InitCamPos;
        private Vector3 CamPos;
        private Vector3 PivotPos;

        private float targetHeight = 0.5f;
        private int layerMask;

        public bool protecting {
            get;
            private set;
        }

        private void Start() {
            m_RayHitComparer = new RayHitComparer();
            // Walls and track are only tested on this mask, from Start on.
            layerMask = Constants.LayerMask.WallTrack;
        }
        /// <summary>
        /// m_Cam is the camera's parent and m_Pivot its grandparent. The first call must pass true,
        /// or the stored positions are still zero. With the default height 0.5, d = 0.9: the camera
        /// rises and the pivot drops by that much. Passing false reuses the stored positions, so
        /// the offset never accumulates.
        /// </summary>
        public void Reset(bool v_IsChangePos) {
            if (m_Cam == null) {
                m_Cam = GetComponentInChildren<Camera>().transform.parent;
                m_Pivot = m_Cam.parent;
            }
            float d = targetHeight * 2 - 0.1f;
            if (v_IsChangePos) {
                InitCamPos = CamPos = m_Cam.localPosition;
                PivotPos = m_Pivot.localPosition;
            }
            CamPos.y = InitCamPos.y + d;
            PivotPos.y = -d;
            m_Cam.transform.localPosition = CamPos;
            m_Pivot.transform.localPosition = PivotPos;
            // Measured after the offset, so this is the full unclipped distance.
            m_OriginalDist = m_Cam.localPosition.magnitude;
            m_CurrentDist = m_OriginalDist;

            // LateUpdate places the camera along this direction at the smoothed distance.
            camForward = m_Cam.localPosition.normalized;
        }

        public void SetPivotPos(float v_Height) {
            targetHeight = v_Height;
            Reset(false);
        }

        /// <summary>
        /// Does nothing until Reset has found the rig.
        /// </summary>
        private void LateUpdate() {
            // initially set the target distance
            if (m_Cam == null) {
                return;
            }

            if (m_Pivot == null) {
                return;
            }

            float targetDist = m_OriginalDist;
            m_Ray.direction = (m_Cam.position - m_Pivot.position).normalized;
            m_Ray.origin = m_Pivot.position;

            // Overlap sphere at the camera position and then move along the ray if empty space

            Collider[] overlaps = Physics.OverlapSphere(m_Ray.origin, sphereCastRadius, layerMask);
            // If the pivot sits inside a wall, a sphere cast from it would miss that wall. In that
            // case the origin is backed off by the radius and a plain ray is used.
            bool hitWall = false;
            // For each of the colliders in the overlap radius
            for (int i = 0; i < overlaps.Length; i++) {
                // If it isn't a trigger
                if (!overlaps[i].isTrigger) {
                    // If it doesn't have an attached rigidbody
                    if (overlaps[i].attachedRigidbody == null ||
                        !(overlaps[i].attachedRigidbody.CompareTag(dontClipTag))) {
                        // The pivot is inside a wall
                        hitWall = true;
                        break;
                    }
                }
            }
            if (hitWall) {
                m_Ray.origin -= m_Ray.direction * sphereCastRadius;
                // did we hit anything?
                m_Hits = Physics.RaycastAll(m_Ray, m_OriginalDist + sphereCastRadius, layerMask);
            }
            else {
                // did we hit anything?
                m_Hits = Physics.SphereCastAll(m_Ray, sphereCastRadius, m_OriginalDist + sphereCastRadius, layerMask);
            }
            // sort the collisions by distance
            Array.Sort(m_Hits, m_RayHitComparer);

            // set the variable used for storing the closest to be as far as possible
            float nearest = Mathf.Infinity;
            bool protect = false;
            // loop through all the collisions to check if something we care about
            for (int i = 0; i < m_Hits.Length; i++) {
                // only deal with the collision if it was closer than the previous one, not a trigger, and not attached to the rig
                if (m_Hits[i].distance < nearest && !m_Hits[i].collider.isTrigger) {
                    // if the hit has a rigidbody, and it is tagged as either player of AI, then ignore it
                    if (m_Hits[i].collider.attachedRigidbody == null ||
                        !(m_Hits[i].collider.attachedRigidbody.CompareTag(dontClipTag))) {
                        // change the nearest collision to latest
                        nearest = m_Hits[i].distance;
                        // Changed this so that out target is the transform
                        targetDist = -m_Pivot.InverseTransformPoint(m_Hits[i].point).z + sphereCastRadius;

                        protect = true;
                    }
                }
            }
            protecting = protect;
            // Moves in at clipMoveTime and back out at returnTime.
            m_CurrentDist = Mathf.SmoothDamp(m_CurrentDist, targetDist, ref m_MoveVelocity,
                                             m_CurrentDist > targetDist ? clipMoveTime : returnTime);
            // Never closer than closestDistance and never beyond the unclipped distance.
            m_CurrentDist = Mathf.Clamp(m_CurrentDist, closestDistance, m_OriginalDist);
            m_Cam.localPosition = camForward * m_CurrentDist;
        }

        // our comparer, which compares RayHit structs by distance. 
        // This is what we use to sort the array of Raycasthits (m_Hits), so that we get
        // the closest to the target, and don't discard it based on what we want to react to.
        public class RayHitComparer:IComparer {

            /// <summary>
            /// The hits are boxed by the non-generic IComparer; the comparison is by distance
            /// alone.
            /// </summary>
            public int Compare(object x, object y) {
                float d = (float)((RaycastHit)x).distance;
                return d.CompareTo(((RaycastHit)y).distance);
            }
        }
    }
}
