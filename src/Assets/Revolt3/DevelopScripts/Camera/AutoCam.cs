using UnityEngine;
using Revolt3.Car;

namespace Revolt3.Cameras {
    /// <summary>
    /// Awake and FixedUpdate also run in the editor, so gobMoveCamPivot must be assigned there too.
    /// </summary>
    [ExecuteInEditMode]
    public class AutoCam:MonoBehaviour {
        // this script provides a rough dynamic auto camera system for observing cars
        // from outside the car. it provides for the camera to follow behind and rotate
        // with the car, but always stays above the ground.
        // The main sources of variables here are maintaining a steady distance from
        // the subject car, while being upright and pointed toward the centre of the car.
        // main functions are called by the camera rig (where the script should be attached to)

        // the script functions contain their own smoothing behaviour, which should provide
        // smooth transitions of the camera under high loads and ranges of speed, but not
        // interfere with the function of the controlling script.

        public bool CheckFOV;
        [SerializeField] private Camera cam;
        [SerializeField] private Camera UICam;

        private float m_LastFlatAngle;
        private float m_TurnSpeedVelocityChange;
        // public variables
        [SerializeField] private float moveSpeed = 15.0f;
        [SerializeField] private float crashSpeed = 1.0f;
        /// <summary>
        /// Overwritten from moveSpeed in Awake; 3.0 only holds before that.
        /// </summary>
        private float currentMoveSpeed = 3.0f;                      // How fast the rig will move to keep up with target's position

        public float TurnSpeed = 1.0f;                                          // How fast the rig will turn to keep up with target's rotation 
        public float RollSpeed = 0.2f;                                          // How fast the rig will roll (around Z axis) to match target's roll.
        public bool m_FollowTilt = true;                                        // Whether the rig will tilt (around X axis) with the target.
        public float SpinTurnLimit = 90;
        public float RollLimit = 0.2f;
        public float TargetVelocityLowerLimit = 4f;
        public float m_SmoothTurnTime = .2f;
        public float SmoothTurnRate = 40.0f;
        private Vector3 m_RollUp = Vector3.up;

        /// <summary>
        /// The pivot's local z at Awake. The CheckFOV zoom offsets are added to it.
        /// </summary>
        float staCamPivotDis;

        public Transform gobMoveCamPivot;

        [SerializeField] protected Transform m_Target;            // The target object to follow
        protected Rigidbody targetRigidbody;
        CarController carController;

        [SerializeField] private bool m_IncludeEffectsInSize;
        private float m_BoundSize;

        [SerializeField] private float m_FovAdjustTime = 1f;  // the amount of time to take when adjusting to the new target size.
        [SerializeField] private float m_ZoomAmountMultiplier = 2f; // the multiplier used to apply the effect of target size differences on the camera position.
        [SerializeField] private float m_FollowSpeed = 1f; // the smoothing time used when following the target's angles.

        public float AddFieldofViewCam = 10.0f;

        /// <summary>
        /// Both ranges are declared high to low. minCamDis is the pivot offset used while moving
        /// forward, maxCamDis the one used otherwise. For example, base z -6, minCamDis 4 and rate
        /// 0.5 give z = -4.
        /// </summary>
        [Range(10, 0)] public float minCamDis = 4.0f;
        [Range(0, -10)] public float maxCamDis = -5.0f;

        private float m_FovAdjustVelocity;

        private Transform m_LastTarget;           // Required for managing when look target has been switched, so we can immediately zoom to new target.        
        private Transform myTr_;                  // The transform of the camera object itself
        [SerializeField] private Vector2 m_RotationRange;                       // the range of rotation that the camera will pivot around in auto mode, depending upon target.

        private Vector3 m_FollowAngles;           // the current angle of the 'follow vector', the Y rotation of which is the amount required to put the camera behind the target.
        private Quaternion m_OriginalRotation;    // the rotation of the object when the scene commences 
        protected Vector3 m_FollowVelocity;            // the current velocity of the smoothing when following.

        /// <summary>
        /// Setting the value reapplies the speed-based FOV at once.
        /// </summary>
        public float OriginalFOV {
            get {
                return _originalFOV;
            }
            set {
                _originalFOV = value;
                SetFOV(0.01f, false);
            }
        }

        public float UIFOV {
            get {
                return UICam.fieldOfView;
            }
            // Ignored when UICam is unassigned.
            set {
                if (UICam) {
                    UICam.fieldOfView = value;
                }
            }
        }
        float _originalFOV;
        float SpeedRate;
        bool isCrashFOV;
        float CrashAfterTime;
        /// <summary>
        /// The rate is the horizontal speed truncated to an int, times 0.01; for example, 30.7 m/s
        /// gives 0.30. Lerp clamps, so 100 m/s and above give the full AddFieldofViewCam. With
        /// isBack the rate is computed but the FOV is left as it is. Without a rigidbody the FOV
        /// resets and 0 is returned.
        /// </summary>
        float SetFOV(float v_detaTime, bool isBack) {
            if (targetRigidbody != null) {
                Vector2 v2Velocity = new Vector2(targetRigidbody.velocity.x, targetRigidbody.velocity.z);
                int intVelocity = (int)v2Velocity.magnitude;
                float currentRate = intVelocity * 0.01f;
                // In crash mode the rate decays by v_detaTime per call but never falls below the
                // current speed rate. The mode ends once speed catches up.
                if (isCrashFOV) {
                    if (SpeedRate < currentRate) {
                        SpeedRate = currentRate;
                        isCrashFOV = false;
                    } else {
                        SpeedRate -= v_detaTime;                        
                        if (currentRate > SpeedRate) {
                            SpeedRate = currentRate;
                            isCrashFOV = false;
                        }
                    }
                }
                else {
                    SpeedRate = currentRate;
                }
                if (!isBack && cam) {
                    cam.fieldOfView = Mathf.Lerp(_originalFOV, _originalFOV + AddFieldofViewCam, SpeedRate);
                }
                return SpeedRate;
            } else {
                if (cam) {
                    cam.fieldOfView = _originalFOV;
                }
                return 0;
            }
        }

        private void Awake() {
            staCamPivotDis = gobMoveCamPivot.localPosition.z;
            currentMoveSpeed = moveSpeed;

            myTr_ = transform;
            if (m_Target != null) {
                SetTarget(m_Target);
            }
        }

        public void FindAndTargetPlayer() {
            if (CarManager.Instance.GetLocalPlayerCarController() != null) {
                SetTarget(CarManager.Instance.GetLocalPlayerCarController().transform);
            }
        }

        /// <summary>
        /// newTransform must not be null. AutoFollowTarget reads carController and targetRigidbody,
        /// so the target is expected to carry a CarController and a Rigidbody.
        /// </summary>
        public void SetTarget(Transform newTransform) {
            m_Target = newTransform;
            targetRigidbody = m_Target.GetComponent<Rigidbody>();
            carController = m_Target.GetComponent<CarController>();
            m_BoundSize = MaxBoundsExtent(newTransform, m_IncludeEffectsInSize);
        }

        public void SetActive(bool v_IsActive) {
            cam.gameObject.SetActive(v_IsActive);
        }

        /// <summary>
        /// Trail and particle renderers are skipped. With no other renderers the extents stay zero
        /// and 0 is returned. For example, extents (1, 0.5, 2) give 2.
        /// </summary>
        public static float MaxBoundsExtent(Transform obj, bool includeEffects) {
            // get the maximum bound extent of object, including all child renderers
            // used to scale the ffect of target size on the field of view
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
            Bounds bounds = new Bounds();
            bool initBounds = false;
            foreach (Renderer r in renderers) {
                if (!(r is TrailRenderer) && !(r is ParticleRenderer) &&
                      !(r is ParticleSystemRenderer)) {
                    // Seeding from the first renderer keeps the default bounds at the world origin
                    // from being encapsulated.
                    if (!initBounds) {
                        initBounds = true;
                        bounds = r.bounds;
                    } else {
                        bounds.Encapsulate(r.bounds);
                    }
                }
            }
            float max = Mathf.Max(new float[] { bounds.extents.x, bounds.extents.y, bounds.extents.z });
            return max;
        }

        private void FixedUpdate() {
            // we update in FixedUpdate to match the physics update, and avoid jitter
            if (m_Target == null || !m_Target.gameObject.activeSelf) {
                return;
            }
            // Inside FixedUpdate, Time.deltaTime is the fixed step.
            AutoFollowTarget(Time.deltaTime);
        }

        float targetHeight;
        float oldForward;
        private void FieldOfViewFollowTarget(float deltaTime) {
            float dis = (m_Target.position - transform.position).magnitude;
            // For example, bound size 2 at distance 10 gives atan2(2,10) ≈ 11.3°, times 2 = 22.6°.
            float fieldOfView = Mathf.Atan2(m_BoundSize, dis) * Mathf.Rad2Deg * m_ZoomAmountMultiplier;
            // move the camera towards a desired field of view: (the field of view of a camera towards a target is proportional to
            // the size of the taget, and the distance from it)
            cam.fieldOfView = Mathf.SmoothDamp(cam.fieldOfView, fieldOfView, ref m_FovAdjustVelocity, m_FovAdjustTime);

            // first we reset the transform's local rotation, so that it has a neutral point, and it's rotation can be measured from that point:
            transform.localRotation = m_OriginalRotation;
            // the rotation needs to be different for the X and Y axes, as they are measured differently
            // for the Y axis:
            Vector3 localTarget = transform.InverseTransformPoint(m_Target.position);
            float yAngle = Mathf.Atan2(localTarget.x, localTarget.z) * Mathf.Rad2Deg;
            // Clamped to half the range on each side; a range of 90 allows ±45°.
            yAngle = Mathf.Clamp(yAngle, -m_RotationRange.y * 0.5f, m_RotationRange.y * 0.5f);
            transform.localRotation = m_OriginalRotation * Quaternion.Euler(0, yAngle, 0);
            // for the X axis:
            localTarget = transform.InverseTransformPoint(m_Target.position);
            float xAngle = Mathf.Atan2(localTarget.y, localTarget.z) * Mathf.Rad2Deg;
            xAngle = Mathf.Clamp(xAngle, -m_RotationRange.x * 0.5f, m_RotationRange.x * 0.5f);

            // then we calculate the new follow angle, which is the sum of the previous follow angles and the new offset.
            Vector3 newAngle = new Vector3(m_FollowAngles.x + Mathf.DeltaAngle(m_FollowAngles.x, xAngle),
                                           m_FollowAngles.y + Mathf.DeltaAngle(m_FollowAngles.y, yAngle));

            // smoothly move towards the new angles, rotationg the camera as you go, then actually rotate the camera.
            m_FollowAngles = Vector3.SmoothDamp(m_FollowAngles, newAngle, ref m_FollowVelocity, m_FollowSpeed);
            transform.localRotation = m_OriginalRotation * Quaternion.Euler(-m_FollowAngles.x, m_FollowAngles.y, 0);
        }

        private void AutoFollowTarget(float deltaTime) {
            // if no target, or no time passed then we quit early, as there is nothing to do
            if (!(deltaTime > 0) || m_Target == null) {
                return;
            }

            // initialise some vars, we'll be modifying these in a bit
            Vector3 forward = m_Target.forward;                         // the current forward of our object

            // Pitch is exaggerated 1.5x uphill and damped to 0.4x downhill, so the camera tilts
            // more on climbs than descents.
            if (forward.y >= 0) {
                forward.y *= 1.5f;
            }
            else {
                forward.y *= 0.4f;
            }

            Vector3 m_TargetUp = m_Target.up;                   // the current up of the target
            Vector3 targetPos = m_Target.position;              // the position of the target

            // it's only worth doing something with these values if the target is grounded:
            if (carController.DistanceToGround == 0) {
                targetPos.y += 0.5f;
                RaycastHit hit;
                if (Physics.Raycast(targetPos, -Vector3.up, out hit, 3, Constants.LayerMask.Track)) {
                    // True only on exactly level ground, where the pitch is zeroed.
                    if (hit.normal.y >= 1) {
                        forward.y = 0;
                    }
                    targetPos = hit.point;
                }
                oldForward = forward.y;
            }
            else {
                forward.y = oldForward;
            }
            myTr_.position = targetPos;
            targetHeight = myTr_.position.y;

            if (CheckFOV) {
                // Moving within 50° of facing counts as forward: the FOV widens and the pivot
                // moves by minCamDis. Otherwise the FOV is left unchanged and the pivot moves by
                // maxCamDis.
                if (Vector3.Angle(m_Target.forward, targetRigidbody.velocity) < 50) {
                    float rate = SetFOV(0.01f, false);
                    Vector3 v3Cam = gobMoveCamPivot.localPosition;
                    v3Cam.z = Mathf.Lerp(staCamPivotDis, minCamDis + staCamPivotDis, rate);
                    gobMoveCamPivot.localPosition = v3Cam;
                }
                else {
                    float rate = SetFOV(0.01f, true);
                    Vector3 v3Cam = gobMoveCamPivot.localPosition;
                    v3Cam.z = Mathf.Lerp(staCamPivotDis, maxCamDis + staCamPivotDis, rate);
                    gobMoveCamPivot.localPosition = v3Cam;
                }
            }

            if (!m_FollowTilt) {
                forward.y = 0;
                // Guards LookRotation against a zero vector when the target points straight up or
                // down.
                if (forward.sqrMagnitude < float.Epsilon) {
                    forward = myTr_.forward;
                }
            }

            // Built with the roll-up from before this step's update, so roll changes take effect
            // on the next step.
            Quaternion lookForward = Quaternion.LookRotation(forward, m_RollUp);

            if (RollSpeed > 0) {
                // Roll follows freely toward a more upright target. Toward a less upright one it
                // follows only while the up y stays above RollLimit; 0.2 stops it at about 78°
                // from vertical.
                if (m_RollUp.normalized.y < m_TargetUp.normalized.y) {
                    m_RollUp = Vector3.Slerp(m_RollUp, m_TargetUp, RollSpeed * deltaTime);
                }
                else {
                    float normal = m_RollUp.normalized.y;
                    if (normal > RollLimit) {
                        m_RollUp = Vector3.Slerp(m_RollUp, m_TargetUp, RollSpeed * deltaTime);
                    }
                }
            }
            else {
                // A RollSpeed of 0 or less keeps the camera upright.
                m_RollUp = Vector3.up;
            }

            // Whole-degree yaw gap wrapped to 0..180; for example, 350 against 10 gives 340, then
            // 20.
            int nowRotation = (int)myTr_.rotation.eulerAngles.y;
            int lookRotation = (int)lookForward.eulerAngles.y;
            int yAngleDif = Mathf.Abs(nowRotation - lookRotation);
            if (yAngleDif > 180) {
                yAngleDif -= 360;
                yAngleDif = Mathf.Abs(yAngleDif);
            }
            float smoothTransRate = Mathf.InverseLerp(0, 180, yAngleDif);
            // The squared gap ratio scales the turn rate: 0° gives 0.5, 90° gives 10.5 and 180°
            // gives 40.5. For example, dt 0.02 at 180° gives a Lerp t of 0.81; Lerp clamps t at 1.
            smoothTransRate = (smoothTransRate * smoothTransRate) * SmoothTurnRate + 0.5f;
            myTr_.rotation = Quaternion.Lerp(myTr_.rotation, lookForward, TurnSpeed * deltaTime * smoothTransRate);
        }
    }
}
