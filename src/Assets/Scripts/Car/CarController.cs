/*
 * Simulates and steers one race car on Unity wheel colliders and a rigidbody, whether it is driven
 * by the local player, the AI, the network or a replay. Each physics step, Move turns steering,
 * throttle, brake and drift input into wheel poses, steer angles, motor and brake torque, drift
 * rotation, downforce and per-ground friction. FixedUpdate plays recorded moves and events back by
 * matching frame counters. Update runs at most every 0.1 s: it ends timed stop, crash, freeze and
 * slide states and runs the jump, wrong-way, auto-flip and culling checks. Setup goes through
 * SetScript, SetData (which starts the LoadModels coroutine), LoadModelsToInit and SetCarSetting,
 * and Release undoes it.
 */
using System.Collections;
using UnityEngine;
using AssetBundles;
using MyData.Data;
using Revolt3.Library;

using Revolt3.Race.Item;
using Revolt3.Race.Skill;
using Revolt3.Replay;
using Revolt3.Race;
using static Revolt3.User.Data;
using Revolt3.Track;
using Revolt3.AI;
using Revolt3.Mode;
using Revolt3.Effect;

namespace Revolt3.Car
{
    public class CarController : CarInfo
    {
        /// <summary>
        /// Number of wheel slots. Indices 0 and 1 are the front pair, which steer and take the
        /// front friction curves. Indices 2 and 3 are the rear pair, which take the rear curves.
        /// </summary>
        const int MAX_WHEEL_COUNT = 4;
        /// <summary>
        /// Minimum number of seconds between two crash sounds. The hard-crash PlayOnce call also
        /// receives this value as its third argument.
        /// </summary>
        const float CRASHSOUND_DELAY_TIME = 0.3f;
        /// <summary>
        /// Number of seconds a car may stay in water before IsFlipByInWater reports that it should
        /// be put back on the track.
        /// </summary>
        const float MAX_INWATER_FLIP_TIME = 2.0f;
        /// <summary>
        /// Flip sets this and Restart clears it. While it is true, UpdateStateIsGround runs its
        /// airborne test even when the car is slow.
        /// </summary>
        public bool Flipping { get { return m_IsFlipping; } set { m_IsFlipping = value; } }


        //Define
        [SerializeField]
        private WheelEffects[] wheelEffects = new WheelEffects[MAX_WHEEL_COUNT];

        /// <summary>
        /// Center of mass for the rigidbody, applied in LoadModelsToInit. Its y value is
        /// overwritten from the global weight table and is multiplied by 1.5 for monster bodies.
        /// </summary>
        [SerializeField]
        private Vector3 centerOfMassOffset = Vector3.zero;

        [Range(0, 1)]
        [SerializeField]
        private float tractionControl = 1; // 0 is no traction control, 1 is full interference

        /// <summary>
        /// Speed, in CurrentSpeed units, below which AddDownForce applies nothing. Together with
        /// topSpeedForDownForce it sets the speed range over which the force grows from zero to
        /// full.
        /// </summary>
        [SerializeField]
        private float minSpeedForDownForce = 5f;
        /// <summary>
        /// Speed at which down force reaches full strength. If it is below minSpeedForDownForce,
        /// LoadModelsToInit replaces it with MaxSpeed. With the defaults of 5 and 0 it therefore
        /// becomes MaxSpeed. If both values are zero, AddDownForce uses its velocity-proportional
        /// mode instead.
        /// </summary>
        [SerializeField]
        private float topSpeedForDownForce = 0.0f;

        /// <summary>
        /// Multiplier on raw rigidbody speed, used only when both down-force speed bounds are zero.
        /// For example, at 20 m/s with a factor of 1 the force scale is 20, not a 0 to 1 fraction.
        /// </summary>
        [Range(0f, 3f)]
        [SerializeField]
        private float oldVerAddForceFactor = 1f;

        /// <summary>
        /// CheckForWheelSpin compares the absolute WheelHit slip against this threshold and against
        /// sidewaysSlip. A non-drifting wheel gets skid effects only if one threshold is reached
        /// and the spin flag is also set.
        /// </summary>
        [SerializeField]
        private float forwardSlip = 0.6f;   // the amount of slip to allow before showing skid FX / sound

        [SerializeField]
        private float sidewaysSlip = 0.4f;    // the amount of slip to allow before showing skid FX / sound

        /// <summary>
        /// LoadModelsToInit overwrites this from the body table's mass offset.
        /// PreserveDirectionInAir multiplies it by deltaTime and clamps the result to 0.001 to 1 as
        /// a slerp factor. For example, 5 with a 0.02 s step gives 0.1.
        /// </summary>
        [Range(0f, 5f)]
        [SerializeField]
        private float preserveDirectionWhileInAir = 5f; // amount of force applied to car direction when in the air

        /// <summary>
        /// Flip sets flipEndTime to Time.time plus this value. Move only checks that flipEndTime is
        /// positive, so the throttle cut after a flip lasts until the car first touches ground, not
        /// for this many seconds.
        /// </summary>
        [SerializeField]
        private float flipTime = 2f;

        /// <summary>
        /// Collision relative speed above which OnCollisionEnter plays the soft crash sound. The
        /// volume rises linearly to 1 at CrashHardRelative. For example, 22 gives (22 - 4) / (40 -
        /// 4) = 0.5.
        /// </summary>
        [SerializeField]
        private float CrashSoftRelative = 4f;

        /// <summary>
        /// Relative speed above which a collision counts as hard. A hard collision plays the hard
        /// crash sound with a spark effect, notifies Nitro and arms the crash flip check.
        /// </summary>
        [SerializeField]
        private float CrashHardRelative = 40f;


        //Define SOUND
        [SerializeField]
        private float pitchMultiplier = 1f; //Used for altering pitch of audio when revving

        [SerializeField]
        private float lowPitchMin = 0.5f; //The lowest possible pitch for the low sounds

        [SerializeField]
        private float lowPitchMax = 5f; //The highest possible pitch for the low sounds

        [SerializeField]
        private float highPitchMultiplier = 0.25f; //Used for altering the pitch of high sounds

        /// <summary>
        /// If this is left unassigned, InitRace searches the car's AudioSources for one whose clip
        /// is named petrol. LoadModelsToInit starts playing it through SoundMgr, and CarSound sets
        /// its pitch and volume.
        /// </summary>
        [SerializeField]
        private AudioSource asPetrol; //Store acceleration audio

        [SerializeField]
        private AudioSource asServo; //Store servo sound audio

        /// <summary>
        /// InitVariable raises this to float.MaxValue. After SetScript, the handbrake, Restart's
        /// parking brake and Move's anti-rollback brake therefore all use the largest float as
        /// brake torque. Handbrake input scales it linearly.
        /// </summary>
        [SerializeField]
        private float maxHandbrakeTorque = 20000.0f;  //brake on the rear mechanically when drift
        #region private-variable
        /// <summary>
        /// Pending jump request. SetJumpInfo fills it, and CheckJump consumes it once on the next
        /// throttled Update.
        /// </summary>
        private CAR_JUMP m_JumpInfo;

        private bool m_IsFlipping;

        /// <summary>
        /// Earliest Time.time at which another crash sound may play. OnCollisionEnter moves it 0.3
        /// s ahead after each sound.
        /// </summary>
        private float CrashSoundTime;

        /// <summary>
        /// Next Time.time at which the body of Update runs. Update moves it 0.1 s ahead each time,
        /// so those checks run at most ten times a second.
        /// </summary>
        private float UpdateTime;
        // we store the max steering angle for a wheel here, based on the speed of the car
        private float wheelMaxAngle = 0.0f;
        /// <summary>
        /// Child object named CarLight. SetCarLight looks it up on every call and always sets it to
        /// the opposite state of the AI child.
        /// </summary>
        private GameObject carLight;
        /// <summary>
        /// Child object named AI. SetCarLight enables it when the light is off. InitLobby, and
        /// InitRace for the local player, switch it off.
        /// </summary>
        private GameObject objAiCollision;

        // these are angles we store for the wheels so that we can put it back to that rotation if we switch
        // out the model. This is just to stop the wheels changing positions inappropriately
        private Quaternion[] wheelMeshLocalRotations;

        // this is the current angle of turn for the front wheels
        private float steerAngle = 0;

        // keep track of when we are boosting and how much we should add
        private float currentTorque = 0.0f;

        /// <summary>
        /// Bit set indexed by State, starting with only Movable set. Move zeroes throttle and brake
        /// unless Movable is set and Crash is clear.
        /// </summary>
        private Revolt3.Library.BitFlag stateFlags = new Revolt3.Library.BitFlag((int)State.Movable);
        // used to control sliding
        private float DriftEndCheckTime;
        /// <summary>
        /// Absolute time after which CheckDrift ends a drift however it is steered. It is set when
        /// a drift starts, to now plus driftInfo.HoldTime.
        /// </summary>
        private float DriftHoldTime;
        /// <summary>
        /// True from InitLoadModels until LoadModelsToInit finishes. While it is set, Update
        /// returns at once and Move stops after its start-booster branch.
        /// </summary>
        public bool IsLoadModel = true;
        private float AddDriftbrakeTorque = 0f;

        private int currentCarSettingIndex = -1;
        /// <summary>
        /// Largest angle between straight down and the car's forward axis seen while airborne.
        /// PreserveDirectionInAir only turns the body toward its velocity once this angle stops
        /// growing. UpdateStateIsGround resets it to zero whenever the car counts as grounded.
        /// </summary>
        private float OldUpAngle = 0f;

        private bool playServoSound;

        /// <summary>
        /// Cache behind the userControl property. InitVariable clears it so that the next access
        /// fetches the component again.
        /// </summary>
        private UserControl __userControl;
        /// <summary>
        /// Track-progress cursor taken from ResourceManager's pool in SetScript when a race mode is
        /// active, and returned to the pool in Release. Lap, the progress rates, the flip checks
        /// and Flip's respawn position all read it.
        /// </summary>
        private SplinePointByCursor splinePoint_;

        //SlidingByButter
        float slidingEndTime = 0f;
        /// <summary>
        /// Angular drag the rigidbody had when the slide began. Update and Restart put it back when
        /// the slide ends.
        /// </summary>
        float originalAngularDrag = 0f;

        /// <summary>
        /// Set once SetScript has run. If it is not set, InitRace treats a car tagged Player as the
        /// local player.
        /// </summary>
        private bool IsSetScripted = false;
        /// <summary>
        /// Created fresh in InitRace and dropped in Release. It supplies extra torque, a torque
        /// factor and slow or boost state to ApplyDrive and Update. Move therefore needs InitRace
        /// to have run first.
        /// </summary>
        private TorqueController torqueController;
        /// <summary>
        /// Item controller on the first child BoxCollider in the ItemController layer. Player cars
        /// get ItemController and AI cars get ItemControllerForAI; either is added if it is
        /// missing.
        /// </summary>
        private ItemController itemController;
        //AI
        RaceInfo raceInfo;
        Revolt3.AI.AIInfo aiInfo;
        /// <summary>
        /// AI driver component fetched in SetScript. For AI cars it is enabled instead of
        /// UserControl, and AutoRace queries it for inputs.
        /// </summary>
        Revolt3.AI.AIUnityVer aIUnityVer;
        /// <summary>
        /// Restart subtracts this from maximumSteerAngle and then zeroes it.
        /// </summary>
        float appendMaxSteerAngle = 0f;
        /// <summary>
        /// Refreshed to Time.time whenever the spline cursor is not moving backward and whenever
        /// the wrong-way state clears.
        /// </summary>
        float elapsedWrongWayTime = 0.0f;
        float flipRetryCheckEndTime = 0f;
        /// <summary>
        /// Flip deadline armed by a crash in OnCollisionEnter, set to now plus
        /// AICarCrashStopFlipTime but only if it is not already armed. When it passes,
        /// CheckFilpState flips the car if it is below the flip speed limit and out of water. Zero
        /// means unarmed.
        /// </summary>
        float CrashFlipCheckTime = 0f;
        /// <summary>
        /// Deadline armed when the car is upside down, meaning up.y is below -0.8. Zero means
        /// unarmed.
        /// </summary>
        float FlipCheckTime = 0f;
        /// <summary>
        /// Position when the upside-down check was armed. At the deadline the car is flipped if it
        /// moved less than about 0.32 units, which is a squared distance of 0.1.
        /// </summary>
        Vector3 prevTargetPos;
        /// <summary>
        /// Last value passed to changeFlipState. ChangeFlipState uses it so the delegate is invoked
        /// only when the value actually changes.
        /// </summary>
        bool IsEnableFlipBtn = false;
        /// <summary>
        /// Output parameter filled by AIUnityVer.BrakeControl during AutoRace.
        /// </summary>
        bool IsBackMoveAutoRace = false;
        /// <summary>
        /// Default that SetCarSetting replaces from the AI car setting table. CheckWrongWay uses it
        /// as its time window.
        /// </summary>
        private float AICarWrongWayFlipTime = 1.0f;
        /// <summary>
        /// Also replaced by SetCarSetting. It is the delay for both the crash-stop check and the
        /// upside-down flip check.
        /// </summary>
        private float AICarCrashStopFlipTime = 1.0f;
        /// <summary>
        /// End time of a Freeze. Once it passes, Update clears the Freeze flag and
        /// IsCreateFreezeHit. Zero means the car is not frozen.
        /// </summary>
        float freezingEndTime = 0f;
        //ForReplay
        public Revolt3.Replay.ReplaySet replaySet_;
        /// <summary>
        /// Ground id last applied to each wheel. SetGroundMaterial compares against it so it can
        /// skip recomputing friction when the new ground has the same id. It starts at -1, and
        /// InitGroundMaterial sets it to 0.
        /// </summary>
        private int[] groundID_ = new int[] { -1, -1, -1, -1 };

        /// <summary>
        /// Set by Activate. While it is false, Move does nothing past the start-booster branch and
        /// FixedUpdate skips replay playback.
        /// </summary>
        private bool carActive_ = false;
        [HideInInspector]
        public CarModelBody ModelBody;

        [HideInInspector]
        public CarModelWheels ModelWheels;

        [HideInInspector]
        public CarModelFrame ModelFrame;

        [HideInInspector]
        public CarEvent_Star Event_Star;

        [HideInInspector]
        public CarEvent_Shield Event_Shield;

        [HideInInspector]
        public CarEvent_ElectroPulse Event_ElectroPulse;

        /// <summary>
        /// Child shadow found in SetScript. It is hidden when the quality option disables car
        /// shadows, and destroyed when models load outside a race mode.
        /// </summary>
        CarShadow carShadow;

        /// <summary>
        /// Booster and slow effects. In races, LoadModels finds them as a child or instantiates
        /// them from the bundle. Update, StopMove and SetMoveState call it directly.
        /// </summary>
        CarEffects carEffects_;
        /// <summary>
        /// Time at which Update sets Movable again after StopMove. It is only ever moved to a later
        /// time, never shortened.
        /// </summary>
        float StopEndTime = 0f;
        /// <summary>
        /// Damping window for Explosion. A hit after this time gets full power and opens a 0.5 s
        /// window. A hit inside the window is cut to 20 % and extends the window by 0.2 s.
        /// </summary>
        float ExplosionEndTime = 0f;
        /// <summary>
        /// Time at which Update clears the Crash flag set by SetCrash. SetCrash only ever moves it
        /// later.
        /// </summary>
        float CrashEndTime = 0f;
        /// <summary>
        /// True while the slow effect from SetMoveState is showing. Update ends the effect once
        /// torqueController no longer reports slow.
        /// </summary>
        bool IsVisibleSlowEffect = false;

        /// <summary>
        /// Ground material under each wheel, as last seen by TractionControl. UpdateGroundEffect
        /// reads the jump and tunnel effects from it.
        /// </summary>
        public Revolt3.Track.GroundMaterial[] GroundEffectType_ = new Revolt3.Track.GroundMaterial[4];

        /// <summary>
        /// Read positions into each ReplaySet list during playback. Each position advances by
        /// replayDirection when its event fires.
        /// </summary>
        private class ReplayCount
        {
            public int move_;
            public int flip_;
            public int item_;
            public int nitro_;
            public int explosion_;
            public int moveState_;
            public int freeze_;
            public int stopMove_;
            public int direction_;
            public ReplayCount(){}
            /// <summary>
            /// Rewinds every channel to the first record so that playback restarts from the
            /// beginning.
            /// </summary>
            public void Init()
            {
                move_ = flip_ = item_ = nitro_ = explosion_ = moveState_ = freeze_ = stopMove_ = direction_ = 0;
            }
        }
        private ReplayCount replayCount_ = new ReplayCount();
        /// <summary>
        /// Step added to each replay index when a record fires; 1 plays forward.
        /// </summary>
        private int replayDirection = 1;

        /// <summary>
        /// Rigidbody speed captured at the start of each Move call. ApplyDrive, TractionControl and
        /// CarSound reuse it for that step.
        /// </summary>
        public float RigidbodyVelocityMagnitude;

        /// <summary>
        /// Boss cars start on MapManager's fixed AI shortcut path instead of the path nearest to
        /// them. SetScript clears this flag for player cars.
        /// </summary>
        public bool IsBoss = false;

        #region ground
        /// <summary>
        /// Per-wheel friction offsets taken from the ground material. SetWheelFriction adds them to
        /// the car's base curves when the car is not drifting.
        /// </summary>
        private WheelFrictionCurve[] groundFForwardCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        private WheelFrictionCurve[] groundFSideCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        private WheelFrictionCurve[] groundRForwardCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        private WheelFrictionCurve[] groundRSideCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        /// <summary>
        /// Same kind of offsets taken with the drift variant of the ground material.
        /// SetWheelFriction uses them while IsDrift is non-zero.
        /// </summary>
        private WheelFrictionCurve[] d_groundFForwardCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        private WheelFrictionCurve[] d_groundFSideCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        private WheelFrictionCurve[] d_groundRForwardCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        private WheelFrictionCurve[] d_groundRSideCurve_ = new WheelFrictionCurve[MAX_WHEEL_COUNT];
        public float AccelFactor = 1;
        /// <summary>
        /// Whether the car body is touching the track, kept by OnCollisionStay and OnCollisionExit.
        /// While it is true, UpdateStateIsGround counts the car as grounded even if no wheel
        /// touches.
        /// </summary>
        private bool IsBodyAttachGround = true;
        #endregion

        /// <summary>
        /// Until this time, DriftHelper and SteerHelper add relativeVelocity to the car's velocity
        /// on every step. Car-body contact sets it 0.1 s ahead. Zero means the push is off.
        /// </summary>
        private float relativeVelocityTime = 0.0f;
        /// <summary>
        /// Push taken from the last car-body collision and scaled in SetCrashCar.
        /// </summary>
        private Vector3 relativeVelocity = Vector3.zero;
        /// <summary>
        /// Callback told whether a manual flip should be offered. Its bool result is ignored.
        /// </summary>
        public delegate bool ChangeStateFlip(bool v_enable);
        /// <summary>
        /// ChangeFlipState invokes this without a null check, but only when the value changes.
        /// CheckFilpState returns early while it is null.
        /// </summary>
        public ChangeStateFlip changeFlipState;

        private bool m_IsInWater = false;
        /// <summary>
        /// Time.time at which the car entered water, or 0 while it is out of water.
        /// </summary>
        private float m_InWaterTime = 0.0f;
        #endregion

        /// <summary>
        /// Next time UpdateCheckMeshRender does its work; 0 means it has not started yet.
        /// </summary>
        private float m_fUpdateTimeForCheckMeshRender = 0.0f;

        /// <summary>
        /// Bit positions used in stateFlags. Movable must be set and Crash clear for input to reach
        /// the wheels. Freeze, or a cleared Movable, counts as a progress obstruction.
        /// </summary>
        private enum State
        {
            None = -1,
            Crash,    //0
            Sliding,  //1
            Freeze,   //2
            WrongWay, //3
            Movable
        }

        #region property
        /// <summary>
        /// Cached transform, assigned in Awake.
        /// </summary>
        public Transform m_Tr { get; private set; }

        //Getter AI RoadPassScript에서 가져올 수 없으므로.
        public bool IsAiCollistionEnable
        {
            get
            {
                if (objAiCollision == null)
                {
                    return false;
                }
                return objAiCollision.activeSelf;
            }
            set { if (objAiCollision != null) { objAiCollision.SetActive(value); } }
        }

        private bool IsCreateFreezeHit = false;

        public float CurrentSteerAngle { get { return steerAngle; } }
        //For Replay
        private UserControl userControl
        {
            get
            {
                if (__userControl == null) { __userControl = GetComponent<UserControl>(); }
                return __userControl;
            }
        }

        /// <summary>
        /// This property and the two rate properties below read as zero when there is no spline
        /// cursor.
        /// </summary>
        public int CurveIndex
        {
            get
            {
                if (splinePoint_ != null)
                {
                    return splinePoint_.GetCurveIndex;
                }
                return 0;
            }
        }

        public float SumRate
        {
            get { if (splinePoint_ == null) { return 0f; } return splinePoint_.SumRate; }
        }

        public float CurRate
        {
            get { if (splinePoint_ == null) { return 0f; } return splinePoint_.CursorRate; }
        }

        /// <summary>
        /// Whole laps, taken from the cursor's summed rate, floored and clamped at zero. For
        /// example, 2.7 gives 2 and -0.3 gives 0. Unlike the properties above, it needs
        /// splinePoint_ to be set.
        /// </summary>
        public int Lap { get { return Mathf.FloorToInt(splinePoint_.SumRate) < 0 ? 0 : Mathf.FloorToInt(splinePoint_.SumRate); } }

        /// <summary>
        /// Created by SetScript for remote players in multiplayer, on a new GameObject named after
        /// the car.
        /// </summary>
        public MultiPointByCursor MuliPoint_ { get; private set; }

        /// <summary>
        /// While set, IsShield and UseShield read true and CheckBooster reports boosting, whatever
        /// the shield event or torque state.
        /// </summary>
        public bool IsSuperBoosterShield
        {
            get;
            set;
        }

        /// <summary>
        /// When the super booster is off, this needs Event_Shield to be loaded.
        /// </summary>
        public bool IsShield
        {
            get
            {
                if (IsSuperBoosterShield == true) { return true; }
                return Event_Shield.IsShield;
            }
        }

        public bool UseShield
        {
            get
            {
                if (IsSuperBoosterShield == true) { return true; }
                return Event_Shield.UseShield;
            }
        }

        public bool Skidding { get; private set; }
        public float BrakeInput { get; private set; }
        public float CurrentSpeed
        {
            // Rigidbody speed converted by Constants.GetSpeedFactor. The drift, flip and
            // down-force thresholds are compared in this unit.
            get { return rigidbody.velocity.magnitude * Constants.GetSpeedFactor(); }
        }

        /// <summary>
        /// Judges direction from wheel 0's motor torque, not from velocity. Zero torque counts as
        /// forward.
        /// </summary>
        public bool IsForward
        {
            get
            {
                if (wheelColliders[0].motorTorque >= 0) { return true; }

                return false;
            }
        }

        public float Revs { get; private set; }
        public float AccelInput { get; private set; }
        public bool IsBooster { get; private set; }

        /// <summary>
        /// Both overloads need torqueController, which exists only between InitRace and Release.
        /// </summary>
        public bool IsTorqueState(TorqueController.TorqueType _Type)
        {
            return torqueController.IsState(_Type);
        }
        public bool IsTorqueState(TorqueController.FactorType _Type)
        {
            return torqueController.IsState(_Type);
        }

        /// <summary>
        /// True while frozen, or whenever Movable is cleared, as during a StopMove.
        /// </summary>
        public bool IsProgressObstruction { get { return stateFlags.IsSet((int)State.Freeze) || stateFlags.IsSet((int)State.Movable) == false ; } }
        public bool IsSliding { get { return stateFlags.IsSet((int)State.Sliding); } }

        /// <summary>
        /// Non-zero from Flip until Move's first grounded step.
        /// </summary>
        public float flipEndTime { get; private set; }
        /// <summary>
        /// Zero when grounded. Otherwise it holds the probe distance from the last wheel
        /// UpdateStateIsGround tested, or 10000 when that probe found no track.
        /// </summary>
        public float DistanceToGround { get; private set; }

        /// <summary>
        /// Fetched lazily from the same GameObject and then cached.
        /// </summary>
        public RaceInfo RaceInfo
        {
            get
            {
                if (raceInfo == null)
                {
                    raceInfo = gameObject.GetComponent<RaceInfo>();
                }
                return raceInfo;
            }
        }

        public Vector3 Velocity
        {
            get
            {
                return rigidbody.velocity;
            }
            set
            {
                rigidbody.velocity = value;
            }
        }

        public Vector3 Position
        {
            get
            {
                return m_Tr.position;
            }
        }

        /// <summary>
        /// Entering water records the time and switches gravity off. Leaving clears the time and
        /// switches gravity back on.
        /// </summary>
        public bool IsInWater
        {
            set
            {
                m_IsInWater = value;
                m_InWaterTime = (m_IsInWater) ? Time.time : 0.0f;
                if(rigidbody)
                    rigidbody.useGravity = !m_IsInWater;
            }
            get
            {
                return m_IsInWater;
            }
        }
        #endregion

        /// <summary>
        /// Caches the transform here so that the other methods can use m_Tr.
        /// </summary>
        private void Awake()
        {
            m_Tr = transform;
        }

        /// <summary>
        /// Runs at most once per 0.1 s. In race modes with the out-of-distance culling option on,
        /// it shows wheels, frame and shadow only if the item camera is active, or if the car is
        /// within the culling window of the local player and in the player's view.
        /// </summary>
        private void UpdateCheckMeshRender()
        {
            // The first call seeds the timer, so the first pass runs immediately.
            if (m_fUpdateTimeForCheckMeshRender.Equals(0.0f))
            {
                m_fUpdateTimeForCheckMeshRender = Time.time;
            }

            if (m_fUpdateTimeForCheckMeshRender <= Time.time)
            {
                m_fUpdateTimeForCheckMeshRender = Time.time + 0.1f;
            }
            else
            {
                return;
            }

            if (GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.None))
            {
                return;
            }

            if (!QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_DIST))
            {
                return;
            }

            // Culling window, checked against CurRate both behind and ahead of the local player.
            float fDistance = MapManager.Instance.CullingRate;

            bool bIsUse = false;

            if (UISystem.uStage.UI != null &&
                UISystem.uStage.UI.IsUseItemCamera)
            {
                bIsUse = true;
            }
            else if (CarManager.Instance.IsValidDistAtLocalPlayer(CurRate, -fDistance, fDistance))
            {
                bIsUse = true;

                if (!CarManager.Instance.IsViewAtLocalPlayer(Position))
                {
                    bIsUse = false;
                }
            }


            if (ModelWheels != null)
            {
                ModelWheels.SetMeshVisible(bIsUse);
            }

            if (ModelFrame != null)
            {
                ModelFrame.SetMeshVisible(bIsUse);
            }

            // The shadow is left alone when shadows are disabled, because SetScript has already
            // deactivated it.
            if (carShadow != null && !QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_SHADOW))
            {
                carShadow.SetMeshVisible(bIsUse);
            }
        }

        /// <summary>
        /// Returns the car to a reusable, AI-tagged state. It frees the pooled spline cursor,
        /// disables both drivers, releases body and frame, destroys the effect and item-event
        /// objects, and drops the nitro finish callback and table handlers. It needs AIUnityVer to
        /// have been found by SetScript.
        /// </summary>
        public void Release()
        {
            torqueController = null;
            carActive_ = false;
            if (splinePoint_ != null)
            {
                ResourceManager.Instance.ReleaseSplinePointByCursor(splinePoint_);
                splinePoint_ = null;
            }
            tag = Constants.Tag.AICar;
            userControl.enabled = aIUnityVer.enabled = false;
            ModelBody.Release();

            if (carEffects_ != null)
            {
                DestroyObject(carEffects_.gameObject);
                carEffects_ = null;
            }
            if (Event_Star != null)
            {
                DestroyObject(Event_Star.gameObject);
                Event_Star = null;
            }
            if (Event_Shield != null)
            {
                DestroyObject(Event_Shield.gameObject);
                Event_Shield = null;
            }
            if (Event_ElectroPulse != null)
            {
                DestroyObject(Event_ElectroPulse.gameObject);
                Event_ElectroPulse = null;
            }

            ModelFrame.Release();
            if (Nitro != null)
            {
                Nitro.OnFinish = null;
                Nitro = null;
            }
            OnChangeCarDataTable = null;
        }

        /// <summary>
        /// Switches between the AI driver and UserControl. ControlType and the tag are left
        /// unchanged.
        /// </summary>
        public void ChangeController(bool ToAi)
        {
            aIUnityVer.enabled = ToAi;
            userControl.enabled = !ToAi;
        }

        public void ResetControl()
        {
            userControl.ResetControl();
        }

        /// <summary>
        /// First setup step. It initialises the AI component and resets drive variables, then sets
        /// tag, drivers and ControlType from the requested control; any value other than AI or
        /// Player becomes the local player. In race modes it also takes a spline cursor, starts it
        /// on a path and hands it to the AI component, so AIUnityVer must exist even for player
        /// cars.
        /// </summary>
        public virtual void SetScript(Control _Type)
        {
            aIUnityVer = GetComponent<AIUnityVer>();
            if (aIUnityVer != null)
            {
                aIUnityVer.Init();
            }

            InitVariable();

            switch (_Type)
            {
                case Control.AI:
                    tag = Constants.Tag.AICar;
                    userControl.enabled = false;
                    aIUnityVer.enabled = true;
                    ControlType = Control.AI;
                    break;
                case Control.Player:
                    tag = Constants.Tag.OtherPlayer;
                    userControl.enabled = false;
                    aIUnityVer.enabled = false;
                    ControlType = Control.Player;
                    IsBoss = false;
                    break;
                default:
                    tag = Constants.Tag.Player;
                    userControl.enabled = true;
                    aIUnityVer.enabled = false;
                    ControlType = Control.LocalPlayer;
                    IsBoss = false;
                    break;
            }

            IsInWater = false;
            
            if (GameManager.Instance.CurrentRaceMode != MyData.Data.ePlayType.None)
            {
                if (splinePoint_ == null)
                {
                    splinePoint_ = ResourceManager.Instance.GetSplinePointByCursor();
                }
                splinePoint_.enabled = true;

                int nShortIndex = 0;
                if (ControlType == Control.LocalPlayer)
                {
                    nShortIndex = MapManager.Instance.PlayerShortPath;
                }
                else
                {
                    // Boss cars follow the fixed AI shortcut. Other cars pick the path nearest to
                    // their current position.
                    nShortIndex = (IsBoss) ? MapManager.Instance.AIShortPath : MapManager.Instance.GetNearPathIndex_AI(Position);
                }
                splinePoint_.Init(nShortIndex, m_Tr, this);
                aIUnityVer.SetSplinePoint(splinePoint_);
            }

            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY &&
                ControlType == Control.Player)
            {
                // In multiplayer, remote players get a separate target object that carries
                // MultiPointByCursor.
                string strName = name + "_Target";
                GameObject obj = new GameObject(strName);
                MuliPoint_ = obj.AddComponent<MultiPointByCursor>();
            }

            carShadow = GetComponentInChildren<CarShadow>();
            if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_SHADOW))
            {
                if (carShadow != null)
                {
                    carShadow.gameObject.SetActive(false);
                }
            }

            IsSetScripted = true;
        }

        //ForRace
        public bool IsDataLoadFinished(bool isRace)
        {
            if (!isRace)
            {
                return true;
            }
            if ((!carEffects_) || (!Event_Star) || (!Event_Shield) || (!Event_ElectroPulse))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the per-item levels index by index. _RaceItemLevel must not be longer than
        /// RaceItemLevel.
        /// </summary>
        public void SetData(CarTableData v_Table, int[] _RaceItemLevel)
        {
            SetData(v_Table);

            for (int i = 0; i < _RaceItemLevel.Length; ++i)
            {
                RaceItemLevel[i] = _RaceItemLevel[i];
            }
        }

        /// <summary>
        /// Stores the car table and makes the body's ChangeJointTable the only OnChangeCarDataTable
        /// handler. It then applies the table to the body once and starts model loading through
        /// InitLoadModels.
        /// </summary>
        public void SetData(CarTableData v_Table)
        {
            CarDataTable = v_Table;

            ModelBody = GetComponentInChildren<CarModelBody>();
            if (ModelBody == null)
            {
                Debug.LogError("ModelBody is NULL!!");
            }
            OnChangeCarDataTable = ModelBody.ChangeJointTable;
            ModelBody.ChangeJointTable(this);
            InitLoadModels();
        }

        /// <summary>
        /// Applies the AI flip timings from the setting table and fills the profile shown for the
        /// car. AI cars get the table name and nation, the local player gets the user's own
        /// profile, and remote players are unchanged. It then runs InitRace and clears recorded
        /// moves, so replaySet_ must already be assigned.
        /// </summary>
        public void SetCarSetting(MyData.Data.RV3_AICarSettingTable v_carSetting)
        {
            AICarWrongWayFlipTime = v_carSetting.AICarWrongWayFlipTime;
            AICarCrashStopFlipTime = v_carSetting.AICarCrashStopFlipTime;
            if (ControlType == Control.AI)
            {
                if (DescInfo_ == null)
                {
                    DescInfo_ = new DescInfo();
                }
                DescInfo_.pic_url = string.Empty;
                DescInfo_.country = v_carSetting.AINation.ToString();
                DescInfo_.AINameIndex = v_carSetting.AIName;
            }
            else if ((int)ControlType == (int)Control.LocalPlayer)
            {
                DescInfo_ = GameManager.Instance.UserData.MyInfo.DescInfo;
            }
            InitRace();
            replaySet_.moveRec_.Clear();
        }

        /// <summary>
        /// Lets the AI component drive. It may fire nitro, then brake and avoidance logic adjust a
        /// copy of the speed and produce throttle, steering and drift. Without AIUnityVer all
        /// outputs are zero or false.
        /// </summary>
        public void AutoRace(out float _steer, out float _accel, out bool _isDrift)
        {
            if (aIUnityVer != null)
            {
                //나이트로 사용
                aIUnityVer.UseNitro();

                float fSpeed = CurrentSpeed;
                aIUnityVer.BrakeControl(ref fSpeed, out IsBackMoveAutoRace);
                aIUnityVer.AvoidAccel(ref fSpeed, out _accel);

                aIUnityVer.AvoidSteer(out _steer);
                aIUnityVer.CheckDrift(out _isDrift);
            }
            else
            {
                _steer = 0;
                _accel = 0;
                _isDrift = false;
            }
        }

        public void ChangeCurveID(int iCurveID)
        {
            if (splinePoint_ != null)
            {
                splinePoint_.SetChangeCurve(iCurveID);
            }
        }

        public void SetInputSetting()
        {
            userControl.SetInputSetting();
        }

        /// <summary>
        /// Looks up the CarLight and AI children again on every call.
        /// </summary>
        public void SetCarLight(bool v_Active)
        {
            Transform ct = m_Tr.FindChild("CarLight");
            Transform at = m_Tr.FindChild("AI");
            carLight = ct == null ? null : ct.gameObject;
            objAiCollision = at == null ? null : at.gameObject;
            if (carLight != null)
            {
                carLight.SetActive(v_Active);
            }
            if (objAiCollision != null)
            {
                objAiCollision.SetActive(!v_Active);
            }
        }

        /// <summary>
        /// Marks models as loading and starts LoadModels by name. Outside race modes it destroys
        /// the shadow first and passes false, so the race effects are skipped.
        /// </summary>
        void InitLoadModels()
        {
            IsLoadModel = true;
            SetCarLight(false);
            if (GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.None)
            {
                if (carShadow != null)
                {
                    DestroyImmediate(carShadow.gameObject);
                    carShadow = null;
                }
                StartCoroutine("LoadModels", false);
            }
            else
            {
                StartCoroutine("LoadModels", true);
            }
        }

        /// <summary>
        /// Freezes the car for menus by making the rigidbody kinematic, disabling the driver, the
        /// AI child and the body colliders. The showroom variant turns gravity off; the other
        /// variant sets mass to 1.
        /// </summary>
        public void InitLobby(bool _showroom = false)
        {
            if (_showroom)
            {
                rigidbody.useGravity = false;
            }
            else
            {
                rigidbody.mass = 1;
            }
            rigidbody.isKinematic = true;

            if (userControl != null)
            {
                userControl.enabled = false;
            }
            if (objAiCollision != null)
            {
                objAiCollision.SetActive(false);
            }

            ModelBody.SetActiveCollider(false);
        }

        /// <summary>
        /// Resets drive and drift timers for a fresh setup, and raises the handbrake torque to the
        /// largest float.
        /// </summary>
        void InitVariable()
        {
            __userControl = null;
            currentTorque = 0;
            wheelMaxAngle = 0;

            UpdateTime = 0;

            DriftEndCheckTime = 0.0f;

            DriftHoldTime = 0.0f;

            AddDriftbrakeTorque = 0.0f;

            slidingEndTime = 0.0f;
            originalAngularDrag = 0.0f;

            maxHandbrakeTorque = float.MaxValue;
        }

        /// <summary>
        /// Race setup, run from SetCarSetting. It enables UserControl only for the local player,
        /// creates a new TorqueController, attaches the right item controller and finds the petrol
        /// audio source.
        /// </summary>
        void InitRace()
        {
            if (IsSetScripted == false)
            {
                if (CompareTag(Constants.Tag.Player))
                {
                    ControlType = Control.LocalPlayer;
                }
            }

            DistanceToGround = 0;
            OldUpAngle = 0.0f;
            if (ControlType != Control.LocalPlayer)
            {
                if (userControl != null)
                    userControl.enabled = (false);
            }
            else
            {
                if (userControl != null)
                    userControl.enabled = (true);
                if (objAiCollision != null)
                    objAiCollision.SetActive(false);
            }
            torqueController = new TorqueController();

            //Add ItemController
            BoxCollider[] collision = gameObject.GetComponentsInChildren<BoxCollider>();
            // Only the first BoxCollider on the ItemController layer is used; the loop breaks
            // after initialising it.
            for (int i = 0; i < collision.Length; ++i)
            {
                if (collision[i].gameObject.layer == Constants.Layer.ItemController)
                {
                    if (ControlType == Control.LocalPlayer || ControlType == Control.Player)
                    {
                        itemController = collision[i].GetComponent<ItemController>();
                        if (itemController == null)
                        {
                            itemController = collision[i].gameObject.AddComponent<ItemController>();
                        }
                    }
                    else
                    {
                        itemController = collision[i].GetComponent<ItemControllerForAI>();
                        if (itemController == null)
                        {
                            itemController = collision[i].gameObject.AddComponent<ItemControllerForAI>();
                        }
                    }
                    itemController.Init(this);
                    break;
                }
            }

            if (asPetrol == null)
            {
                foreach (AudioSource a in GetComponents<AudioSource>())
                {
                    // Every AudioSource is expected to have a clip. If several are named petrol,
                    // the last one found is kept.
                    if (a.clip.name.Equals("petrol"))
                    {
                        asPetrol = a;
                    }
                }
            }
            playServoSound = false;
        }


        /// <summary>
        /// Coroutine that binds the wheels and frame. In races it then finds or instantiates the
        /// booster effects and the star, shield and electro-pulse event objects, parenting each
        /// under the car with a reset transform. It waits one frame after each instantiation, so
        /// IsDataLoadFinished stays false until the last object exists.
        /// </summary>
        IEnumerator LoadModels(bool v_IsRace)
        {
            OnChangeCarDataTable += ModelBody.ChangeJointTable;
            ModelWheels = GetComponentInChildren<CarModelWheels>();
            ModelWheels.SetTireMaterial(TireMaterialName);

            ModelFrame = GetComponentInChildren<CarModelFrame>();
            ModelFrame.ChangeJointTable(this);

            if (v_IsRace)
            {
                carEffects_ = GetComponentInChildren<CarEffects>();
                if (carEffects_ == null)
                {
                    GameObject obj = (GameObject)BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarBooster, BoosterPrefabName);
                    obj = Object.Instantiate(obj) as GameObject;
                    Utility.ResetShader(obj.transform);
                    InitTransform(obj.transform);
                    carEffects_ = obj.GetComponent<CarEffects>();
                    yield return new WaitForEndOfFrame();
                }
                Event_Star = GetComponentInChildren<CarEvent_Star>();
                if (Event_Star == null)
                {
                    GameObject obj = (GameObject)BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarRaceItem, Constants.ResourcePath.CarRaceItemStar);
                    obj = Object.Instantiate(obj) as GameObject;
                    Utility.ResetShader(obj.transform);
                    InitTransform(obj.transform);
                    Event_Star = obj.GetComponent<CarEvent_Star>();
                    yield return new WaitForEndOfFrame();
                }
                Event_Shield = GetComponentInChildren<CarEvent_Shield>();
                if (Event_Shield == null)
                {
                    GameObject obj = (GameObject)BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarRaceItem, Constants.ResourcePath.CarRaceItemShield);
                    obj = Object.Instantiate(obj) as GameObject;
                    Utility.ResetShader(obj.transform);
                    InitTransform(obj.transform);
                    Event_Shield = obj.GetComponent<CarEvent_Shield>();
                    yield return new WaitForEndOfFrame();
                }
                ModelFrame.SetRearMissColliderScale();

                Event_ElectroPulse = GetComponentInChildren<CarEvent_ElectroPulse>();
                if (Event_ElectroPulse == null)
                {
                    GameObject obj = (GameObject)BundleMgr.Ins.LoadAsset(Constants.ResourcePath.CarRaceItem, Constants.ResourcePath.CarRaceItemElectroPulse);
                    obj = Object.Instantiate(obj) as GameObject;
                    Utility.ResetShader(obj.transform);
                    InitTransform(obj.transform);
                    Event_ElectroPulse = obj.GetComponent<CarEvent_ElectroPulse>();
                    yield return new WaitForEndOfFrame();
                }
            }

            yield return null;
        }

        /// <summary>
        /// Finishes setup after loading. In races it reads the wheel angle limit and center of mass
        /// from global tables, records the wheel mesh rotations, creates the nitro skill and sets
        /// MaxSpeed to the base top speed. It also resolves the down-force range, resets drift and
        /// jump info and binds the wheel effects. It then starts the engine audio and clears
        /// IsLoadModel, which lets Update and Move run.
        /// </summary>
        public void LoadModelsToInit(bool IsRace)
        {
            if (IsRace)
            {
                wheelMaxAngle = DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.WheelMaxAngle).Value;

                if (wheelMeshLocalRotations == null)
                {
                    wheelMeshLocalRotations = new Quaternion[MAX_WHEEL_COUNT];
                }

                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    wheelMeshLocalRotations[i] = ModelWheels.WheelObj[i].localRotation;
                }

                centerOfMassOffset.y = DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.CenterOfMassY).Value;

                if (BodyType == MyData.Data.eBodyType.Monster)
                {
                    // Monster bodies get 1.5 times the table's y offset; for example, 0.2 becomes
                    // 0.3.
                    centerOfMassOffset.y = centerOfMassOffset.y * 1.5f;
                }

                preserveDirectionWhileInAir = BodyTable.MassOffSet;

                wheelColliders[0].attachedRigidbody.centerOfMass = centerOfMassOffset;

                NewNitroSkill();

                MaxSpeed = baseTopSpeed_;

                // A top speed for down force below the lower bound falls back to MaxSpeed, so the
                // force ramps from minSpeedForDownForce up to top speed. If both bounds are zero,
                // the velocity-proportional mode is kept.
                if (topSpeedForDownForce < minSpeedForDownForce)
                {
                    topSpeedForDownForce = MaxSpeed;
                }

                InitDriftInfo();

                InitJumpInfo();

                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] != null)
                        wheelEffects[i].SetSetting(this, i);
                }
            }

            CarSound();

            SoundMgr.Instance.Play(asPetrol, SoundMgr.Type.Car);

            IsLoadModel = false;
        }

        /// <summary>
        /// Parents a spawned effect under the car with zero local offset, no rotation and unit
        /// scale, so it moves with the car.
        /// </summary>
        private void InitTransform(Transform tr)
        {
            tr.parent = m_Tr;
            tr.localPosition = Vector3.zero;
            tr.localRotation = Quaternion.identity;
            tr.localScale = Vector3.one;
        }

        /// <summary>
        /// Replay playback. On each channel, a record is consumed once ReplayMgr's fixed-step
        /// counter reaches the counter stored in it. Move records restore input and snap the local
        /// pose; between records the last input is repeated. The item, explosion, slow, freeze and
        /// stop channels are played only in item mode.
        /// </summary>
        void FixedUpdate()
        {
            //ForReplay
            if (carActive_ && replaySet_.IsPlaying_)
            {
                // Running out of move records ends playback for this car, for all channels.
                if (replayCount_.move_ >= replaySet_.moveRec_.Count)
                {
                    replaySet_.IsPlaying_ = false;
                    return;
                }

                // At most one move record is consumed per step. If the counter has jumped past
                // several records, the rest are consumed on later steps.
                if (ReplayMgr.Ins.fixedCount_ >= replaySet_.moveRec_[replayCount_.move_].fixedCount_)
                {
                    MoveRecorder r = replaySet_.moveRec_[replayCount_.move_];
                    Move(r.steering_, r.accel_, r.footbrake_, 0f, r.drift_, r.booster_);
                    m_Tr.localPosition = r.pos_;
                    m_Tr.localEulerAngles = r.rot_;
                    replayCount_.move_ += replayDirection;
                }
                else if (replayCount_.move_ > 0)
                {
                    MoveRecorder r = replaySet_.moveRec_[replayCount_.move_ - 1];
                    Move(r.steering_, r.accel_, r.footbrake_, 0f, r.drift_, r.booster_);
                }

                if ((replayCount_.nitro_ < replaySet_.nitroRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.nitroRec_[replayCount_.nitro_].fixedCount_)
                {
                    NitroItemEvent();
                    replayCount_.nitro_ += replayDirection;
                }


                if ((replayCount_.flip_ < replaySet_.flipRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.flipRec_[replayCount_.flip_].fixedCount_)
                {
                    Flip();
                    replayCount_.flip_ += replayDirection;
                }


                if (GameManager.Instance.CurrentRaceMode.Equals(MyData.Data.ePlayType.Item))
                {
                    if ((replayCount_.item_ < replaySet_.itemEventRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.itemEventRec_[replayCount_.item_].fixedCount_)
                    {
                        ItemEventRecorder r = replaySet_.itemEventRec_[replayCount_.item_];
                        m_Tr.localPosition = r.pos_;
                        m_Tr.localEulerAngles = r.rot_;
                        // The local player's item goes through the normal RaceItemEvent path.
                        // Other cars are given the recorded item type and use it directly.
                        if (ControlType.Equals(CarInfo.Control.LocalPlayer))
                        {
                            RaceItemEvent();
                        }
                        else
                        {
                            // Item-get and item-use records share the item_ index, so the nth use
                            // replays the nth item received.
                            Revolt3.Race.Item.Base.TYPE _type = replaySet_.itemGetRec_[replayCount_.item_].itemType_;
                            itemController.SetItem(_type);
                            itemController.Use();
                        }
                        replayCount_.item_ += replayDirection;
                    }
                    if ((replayCount_.explosion_ < replaySet_.explosionRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.explosionRec_[replayCount_.explosion_].fixedCount_)
                    {
                        Revolt3.Replay.CarEventRecorder_Explosion r = replaySet_.explosionRec_[replayCount_.explosion_];
                        // The trailing true marks these calls as replayed. That lets them run
                        // while playback blocks live calls to the same methods.
                        Explosion(r.power_, r.pos_, r.radius_, r.upward_, true);
                        replayCount_.explosion_ += replayDirection;
                    }
                    if ((replayCount_.moveState_ < replaySet_.moveStateRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.moveStateRec_[replayCount_.moveState_].fixedCount_)
                    {
                        Revolt3.Replay.CarEventRecorder_SetMoveState r = replaySet_.moveStateRec_[replayCount_.moveState_];
                        SetMoveState((TorqueController.FactorType)r.factorType_, r.stopTime_, r.slowTime_, r.slowRate_, true);
                        replayCount_.moveState_ += replayDirection;
                    }
                    if ((replayCount_.freeze_ < replaySet_.freezeRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.freezeRec_[replayCount_.freeze_].fixedCount_)
                    {
                        Revolt3.Replay.CarEventRecorder_Freeze r = replaySet_.freezeRec_[replayCount_.freeze_];
                        Freeze(r.freezeTime_, true);
                        replayCount_.freeze_ += replayDirection;
                    }
                    if ((replayCount_.stopMove_ < replaySet_.stopMoveRec_.Count) && ReplayMgr.Ins.fixedCount_ >= replaySet_.stopMoveRec_[replayCount_.stopMove_].fixedCount_)
                    {
                        Revolt3.Replay.CarEventRecorder_StopMove r =  replaySet_.stopMoveRec_[replayCount_.stopMove_];
                        StopMove(r.time_, false, true);
                        replayCount_.stopMove_ += replayDirection;
                    }
                }
            }
        }

        /// <summary>
        /// Attaches a replay set and starts it playing from the first record.
        /// </summary>
        public void SetReplay(Revolt3.Replay.ReplaySet _replaySet)
        {
            replaySet_ = _replaySet;
            ResetReplay();
        }
        public void ResetReplay()
        {
            replayCount_.Init();
            replaySet_.IsPlaying_ = true;
        }
        /// <summary>
        /// While recording, appends a move record with the current local pose, thinned out by
        /// MoveCheck.
        /// </summary>
        public void SetReplayMoveEvent(float _steering, float _accel, float _footBrake, bool _drift, bool _booster)
        {
            if (ReplayMgr.Ins.Recording_ && MoveCheck(_steering, _accel, _footBrake, _booster))
            {
                replaySet_.moveRec_.Add(new Revolt3.Replay.MoveRecorder(_steering, _accel, _footBrake, _drift, _booster, m_Tr.localPosition, m_Tr.localEulerAngles));
            }
        }
        /// <summary>
        /// Decides whether to record a move. It records the first move, any change of steering,
        /// throttle, brake or booster, and every step while drifting or airborne. Otherwise it
        /// records at least every fifth fixed step: with a record at step 10 and unchanged input,
        /// step 15 is the next one saved.
        /// </summary>
        private bool MoveCheck(float _steer, float _accel, float _footbrake, bool _booster)
        {
            if (replaySet_.moveRec_.Count < 1)
            {
                return true;
            }
            MoveRecorder _prev = replaySet_.moveRec_[replaySet_.moveRec_.Count - 1];
            if ((_prev.steering_ != _steer) || (_prev.accel_ != _accel) || (_prev.footbrake_ != _footbrake) || (_prev.booster_ != _booster))
            {
                return true;
            }
            if ((IsDrift != 0) || (DistanceToGround > 0))
            {
                return true;
            }
            if ((ReplayMgr.Ins.fixedCount_ - _prev.fixedCount_) > 4)
            {
                return true;
            }
            return false;
        }

        public void SetReplayItemGet(Revolt3.Race.Item.Base.TYPE _type)
        {
            if (ReplayMgr.Ins.Recording_)
            {
                replaySet_.itemGetRec_.Add(new Revolt3.Replay.ItemGetRecorder(_type));
            }
        }

        public void SetReplayItemEvent(sbyte _targetSlot)
        {
            if (ReplayMgr.Ins.Recording_)
            {
                replaySet_.itemEventRec_.Add(new Revolt3.Replay.ItemEventRecorder(_targetSlot, m_Tr.localPosition, m_Tr.localEulerAngles));
            }
        }

        public void SetReplayNitroEvent()
        {
            if (ReplayMgr.Ins.Recording_)
            {
                replaySet_.nitroRec_.Add(new Revolt3.Replay.NitroRecorder());
            }
        }

        /// <summary>
        /// Target slot of the item-use record at the current playback index.
        /// </summary>
        public int GetReplayItemTarget()
        {
            return replaySet_.itemEventRec_[replayCount_.item_].targetSlot_;
        }

        /// <summary>
        /// Runs at most every 0.1 s, and only once models are loaded in a race mode. It updates
        /// engine sound and ends expired slow, stop, crash, freeze and slide states. It then
        /// handles jumps, wrong-way, auto-flip and distance culling.
        /// </summary>
        void Update()
        {
            if (IsLoadModel)
            {
                return;
            }

            if (GameManager.Instance.CurrentRaceMode == MyData.Data.ePlayType.None)
            {
                return;
            }

            if (UpdateTime > Time.time)
            {
                return;
            }
            UpdateTime = Time.time + 0.1f;

            CarSound();
            if (IsVisibleSlowEffect&&!torqueController.IsSlow)
            {
                IsVisibleSlowEffect = false;
                carEffects_.EndSlow();
            }
            // A finished StopMove makes the car movable again. The slow effect ends here unless a
            // SetMoveState slow is still showing.
            if (StopEndTime != 0f&& StopEndTime < Time.time)
            {
                stateFlags.Set(((int)State.Movable));
                StopEndTime = 0f;
                if (!IsVisibleSlowEffect)
                {
                    carEffects_.EndSlow();
                }
            }
            if (CrashEndTime != 0f && CrashEndTime < Time.time)
            {
                stateFlags.Reset(((int)State.Crash));
                CrashEndTime = 0f;
            }
            if (freezingEndTime != 0f && freezingEndTime < Time.time)
            {
                IsCreateFreezeHit = false;
                freezingEndTime = 0f;
                stateFlags.Reset(((int)State.Freeze));
            }

            if ((stateFlags.IsSet((int)State.Sliding) == true) &&
                (Time.time > slidingEndTime))
            {
                // Ending a slide restores angular drag, stops the butter effects and ends any
                // drift without the exit boost.
                stateFlags.SetFlag(((int)State.Sliding), false);
                rigidbody.angularDrag = originalAngularDrag;
                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] != null)
                    {
                        wheelEffects[i].EndSlidingByButter();
                    }
                }

                EndDrift(false);
            }

            CheckJump();
            CheckWrongWay();
            CheckFilpState();

            UpdateCheckMeshRender();
        }

        /// <summary>
        /// Puts the car back at its parent's origin with zero speed and locks the brakes at
        /// maxHandbrakeTorque. It stops coroutines and resets nitro, items, drift, water state,
        /// steering and the spline cursor. It also ends any slide, hides the flip button, removes
        /// the extra steer angle and clears each wheel's ground material and effects.
        /// </summary>
        public void Restart()
        {
            StopAllCoroutines();
            if (Nitro != null)
            {
                Nitro.Reset();
            }
            itemController.Restart();
            EndDrift(true);


            elapsedWrongWayTime = 0.0f;

            IsInWater = false;
            Flipping = false;

            steerAngle = 0f;

            AccelInput = 0f;
            BrakeInput = 0f;
            currentTorque = 0.0f;

            for (int i = 0; i < 4; ++i)
            {
                wheelColliders[i].steerAngle = 0f;
                wheelColliders[i].motorTorque = 0f;
                wheelColliders[i].brakeTorque = maxHandbrakeTorque;
            }

            // Copies wheel 2's world rotation to the other three wheel meshes.
            ModelWheels.WheelObj[1].rotation =
            ModelWheels.WheelObj[0].rotation = ModelWheels.WheelObj[3].rotation =
            ModelWheels.WheelObj[2].rotation;


            rigidbody.velocity = oldVelocityNormalized = Vector3.zero;
            oldVelocityMagnitude = 0f;

            // Only the local pose is reset, so the start position comes from the parent transform.
            m_Tr.localPosition = Values.vector3Zero_;
            m_Tr.localRotation = Values.rotateZero_;
            m_Tr.localScale = Values.vector3One_;

            if (GameManager.Instance.CurrentRaceMode != MyData.Data.ePlayType.None)
            {
                int nShortIndex = 0;
                if (ControlType == Control.LocalPlayer)
                {
                    splinePoint_.Init(MapManager.Instance.PlayerShortPath, m_Tr, this);
                }
                else
                {
                    nShortIndex = (IsBoss) ? MapManager.Instance.AIShortPath : MapManager.Instance.GetNearPathIndex_AI(Position);
                    splinePoint_.Init(nShortIndex, m_Tr, this);
                }
                aIUnityVer.SetSplinePoint(splinePoint_);
            }

            if (Event_Star)
            {
                Event_Star.Reset();
            }
            if (Event_Shield)
            {
                Event_Shield.Reset();
            }
            if (Event_ElectroPulse)
            {
                Event_ElectroPulse.Reset();
            }

            if (stateFlags.IsSet((int)State.Sliding) == true)
            {
                rigidbody.angularDrag = originalAngularDrag;
                stateFlags.Reset(((int)State.Sliding));
                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] != null)
                    {
                        wheelEffects[i].EndSlidingByButter();
                    }
                }
            }


            ChangeFlipState(false);

            currentCarSettingIndex = -1;
            maximumSteerAngle -= appendMaxSteerAngle;
            appendMaxSteerAngle = 0f;
            CrashFlipCheckTime = 0f;
            FlipCheckTime = 0f;
            for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
            {
                InitGroundMaterial(i);
                wheelEffects[i].StopAudio();
                wheelEffects[i].EndSkidTrail();
            }
        }

        /// <summary>
        /// Forwards a new flip-button state to changeFlipState only when it differs from the last
        /// one sent.
        /// </summary>
        private void ChangeFlipState(bool v_Check)
        {
            if (IsEnableFlipBtn.Equals(v_Check)) { return; }
            IsEnableFlipBtn = v_Check;
            changeFlipState(v_Check);
        }

        /// <summary>
        /// True once the car has been in water for at least 2 s. For example, entering at 10.0 s
        /// triggers from 12.0 s onward.
        /// </summary>
        public bool IsFlipByInWater()
        {
            if (IsInWater == false)
            {
                return false;
            }

            if (Time.time - m_InWaterTime >= MAX_INWATER_FLIP_TIME)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Auto-flip for the local player. It is skipped during replay playback, before the race
        /// starts and when there is no flip callback. In order, it checks the spline cursor's own
        /// flip test, an armed crash deadline, two seconds in water, and staying upside down in
        /// place.
        /// </summary>
        private void CheckFilpState()
        {
            if (replaySet_ != null && replaySet_.IsPlaying_)
            {
                return;
            }

            if (!GameManager.Instance.RaceManager.IsRaceStart())
            {
                return;
            }

            if (!ControlType.Equals(CarInfo.Control.LocalPlayer))
            {
                return;
            }

            if (null == changeFlipState)
            {
                return;
            }

            if (splinePoint_ != null && splinePoint_.CheckFlip() == true && IsInWater == false)
            {
                // The spline says a flip is needed, but the car is only flipped while throttle or
                // brake is held. Either way, the other checks are skipped on this pass.
                if (AccelInput != 0 || BrakeInput != 0)
                {
                    Flip();
                }
                return;
            }
            // Crash deadline: once it passes, the car is flipped if it is nearly stopped and out
            // of water. The deadline is disarmed in both cases.
            if (!(CrashFlipCheckTime.Equals(0.00f)))
            {
                if ((CrashFlipCheckTime < Time.time))
                {
                    if (CurrentSpeed < Constants.GlobalWeight_REAL.FilpSpeedLimit_ && IsInWater == false)
                    {
                        Flip();
                        CrashFlipCheckTime = 0f;
                        return;
                    }
                    else
                    {
                        CrashFlipCheckTime = 0f;
                    }
                }
                
            }
            if (IsFlipByInWater() == true)
            {
                Flip();
            }
            // up.y below -0.8 means the car is tilted more than about 143 degrees from upright.
            if (m_Tr.up.y < -0.8f && IsInWater == false)
            {
                if (FlipCheckTime.Equals(0.00f))
                {
                    FlipCheckTime = Time.time + AICarCrashStopFlipTime;
                    prevTargetPos = m_Tr.position;
                }
                else
                {
                    // At the deadline the car is flipped only if it barely moved. If it did move,
                    // the check is disarmed and re-arms on a later pass if the car is still upside
                    // down.
                    if (FlipCheckTime < Time.time)
                    {
                        if ((m_Tr.position - prevTargetPos).sqrMagnitude < 0.1f)
                        {
                            Flip();
                            FlipCheckTime = 0.0f;
                        }
                        else
                        {
                            FlipCheckTime = 0.0f;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Wrong-way marker for the local player, driven by the spline cursor's backward test.
        /// Moving forward again refreshes the timer and clears the state.
        /// </summary>
        private void CheckWrongWay()
        {
            if (!GameManager.Instance.RaceManager.IsRaceStart())
            {
                return;
            }

            if (!ControlType.Equals(CarInfo.Control.LocalPlayer))
            {
                return;
            }

            if (null == splinePoint_)
            {
                return;
            }

            if (splinePoint_.IsBackMoving())
            {
                if (elapsedWrongWayTime + AICarWrongWayFlipTime >= Time.time)
                {
                    if (stateFlags.IsSet((int)State.WrongWay) == false)
                    {
                        UpdateWrongWayState(true);
                    }
                }
            }
            else
            {
                elapsedWrongWayTime = Time.time;
                if (stateFlags.IsSet((int)State.WrongWay) == true)
                {
                    UpdateWrongWayState(false);
                }
            }
        }

        /// <summary>
        /// Keeps the WrongWay flag and the UI marker in step. Clearing the state also restarts the
        /// wrong-way timer.
        /// </summary>
        private void UpdateWrongWayState(bool isWrongWayState)
        {
            if (isWrongWayState)
            {
                stateFlags.Set((int)State.WrongWay);

                if(UISystem.uStage.UI != null)
                    UISystem.uStage.UI.DisplayWrongWayMarker(true);
            }
            else
            {
                elapsedWrongWayTime = Time.time;

                stateFlags.Reset((int)State.WrongWay);

                if (UISystem.uStage.UI != null)
                    UISystem.uStage.UI.DisplayWrongWayMarker(false);
            }
        }

        /// <summary>
        /// Ease-out mapping of 0 to 1, computed as 1 - (1 - f)²; for example, 0.5 gives 0.75.
        /// </summary>
        private static float CurveFactor(float factor)
        {
            return 1f - (1f - factor) * (1f - factor);
        }

        /// <summary>
        /// Linear interpolation that extrapolates outside 0 to 1. For example, from 0 to 0.15 at
        /// 1.2 gives 0.18, which matters in CarSound because Revs can exceed 1.
        /// </summary>
        private static float UnclampedLerp(float from, float to, float value)
        {
            return (1.0f - value) * from + value * to;
        }

        /// <summary>
        /// Passes the active state on to the effects and the AI, and gates Move and replay
        /// playback.
        /// </summary>
        public void Activate(bool active)
        {
            carActive_ = active;
            if (carEffects_ != null)
            {
                carEffects_.Activate(active);
            }
            if (aIUnityVer != null)
            {
                aIUnityVer.Activate(active);
            }           
        }

        /// <summary>
        /// Puts the car back on the track. It records the flip while recording and ends the drift
        /// or the skid effects. It zeroes velocity and places the car at the cursor's car position,
        /// facing the cursor point. For the local player it resets camera and flip button. It
        /// clears wrong-way and water state and sets Flipping. It needs splinePoint_.
        /// </summary>
        public void Flip()
        {
            if (ReplayMgr.Ins.Recording_ && replaySet_ != null)
            {
                replaySet_.flipRec_.Add(new Revolt3.Replay.FlipRecorder());
                Debug.Log("Add Flip : " + m_Tr.name);
            }

            if (IsDrift != 0)
            {
                EndDrift(false);
            }
            else
            {
                for (int i = 0; i < MAX_WHEEL_COUNT; i++)
                {
                    if (wheelEffects[i] == null)
                    {
                        continue;
                    }
                    if (wheelEffects[i].IsPlayingAudio)
                    {
                        wheelEffects[i].StopAudio();
                    }

                    wheelEffects[i].EndSkidTrail();
                }
            }

            rigidbody.velocity = Constants.Vec3.Zero;
            flipEndTime = Time.time + flipTime;

            Debug.Log("Flip (Time=" + Time.time + ") / Car=" + name + ")");
            m_Tr.position = splinePoint_.CarSplinePos;

            m_Tr.LookAt(splinePoint_.SplinePointPos);

            if (ControlType.Equals(Control.LocalPlayer))
            {
                if (GameManager.Instance.IsAutoFlip)
                {
                    if (playServoSound)
                    {
                        playServoSound = false;
                    }

                    CameraManager.Instance.Init();
                }
            }
            flipRetryCheckEndTime = Time.time + Constants.GlobalWeight_REAL.FlipRetryCheckTime_;

            if (ControlType.Equals(Control.LocalPlayer))
            {
                ChangeFlipState(false);
                if (stateFlags.IsSet((int)State.WrongWay) == true)
                {
                    UpdateWrongWayState(false);
                }
            }
            IsInWater = false;
            Flipping = true;
        }

        public void PlayServoSound(float steering)
        {
        }

        /// <summary>
        /// Casts down against the track layer from 0.5 units above the transform, with a range of
        /// 10. It returns the hit distance, which includes that 0.5 offset, or 10000 when nothing
        /// is hit. For example, a wheel 0.3 above the track returns 0.8.
        /// </summary>
        public static float GroundSafeHeight(Transform _Trans)
        {
            RaycastHit hit;
            Vector3 startRayPos = _Trans.position;
            startRayPos.y += 0.5f;
            if (Physics.Raycast(startRayPos, -Vector3.up, out hit, 10f, Constants.LayerMask.Track))
            {
                return hit.distance;
            }

            return 10000f;
        }

        /// <summary>
        /// Sets DistanceToGround to zero when the car counts as grounded. That is the case when
        /// squared speed is 8 or less (about 2.83 m/s) and it is not flipping, when any wheel
        /// touches, or when the body rests on the track. Otherwise every wheel is probed. A car
        /// that stays airborne has any drift ended.
        /// </summary>
        private void UpdateStateIsGround()
        {
            float fDistance = 0;

            if (rigidbody.velocity.sqrMagnitude > 8 || Flipping)
            {
                bool bIsCollision = false;
                for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
                {
                    if (wheelColliders[i].isGrounded)
                    {
                        bIsCollision = true;
                        break;
                    }
                }

                if (!bIsCollision)
                {
                    if (!IsBodyAttachGround)
                    {
                        for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
                        {
                            fDistance = GroundSafeHeight(wheelColliders[i].transform);
                            if (wheelColliders[i].radius + 0.1f > fDistance)
                            {
                                bIsCollision = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        bIsCollision = true;
                    }
                }

                if (!bIsCollision)
                {
                    DistanceToGround = fDistance;
                    if (IsDrift != 0)
                    {
                        EndDrift(false);
                    }
                }
                else
                {
                    DistanceToGround = 0;
                    OldUpAngle = 0f;
                }
            }
            else
            {
                DistanceToGround = 0;
                OldUpAngle = 0f;
            }
        }

        /// <summary>
        /// Applies one physics step of driver input. Start-booster torque is handled first, even
        /// before loading; after that, nothing happens until models are loaded and the car is
        /// active. The rest blocks input while stopped or crashed, updates drift, poses the wheel
        /// meshes, refreshes ground contact and records the move. It then sets steering, brakes and
        /// torque, applies down force, traction and ground handling, and in multiplayer sends the
        /// local player's state.
        /// </summary>
        public void Move(float steering, float accel, float footBrake, float handBrake = 0, bool _Drift = false, bool v_startbooster = false)
        {
            RigidbodyVelocityMagnitude = rigidbody.velocity.magnitude;
            if (v_startbooster)
            {
                if (ReplayMgr.Ins.IsReplayMode_)
                {
                    SetStartBooster((float)replaySet_.startBoosterType_);
                }
                // Start-booster torque is applied and recorded on every call that carries the
                // booster flag.
                torqueController.Update(TorqueController.TorqueType.StartBooster, startBooster);
                SetReplayMoveEvent(steering, accel, footBrake, _Drift, v_startbooster);
            }

            if (IsLoadModel)
            {
                return;
            }

            if (!carActive_)
            {
                return;
            }

            bool bIsFrictionDrift = false;

            if (!(stateFlags.IsSet((int)State.Movable)) || stateFlags.IsSet((int)State.Crash))
            {
                accel = 0.0f;
                footBrake = 0.0f;
            }

            // CheckDrift may start or end a drift. It returns true only on the step that starts
            // one after the previous drift's 0.1 s cool-down.
            bIsFrictionDrift = CheckDrift(steering, _Drift);


            float fTorgueSteerAngle = 0f;

            // Visual front-wheel yaw is three times the input-scaled steer angle, clamped to plus
            // or minus wheelMaxAngle. For example, steering 0.5 with a maximum steer angle of 20
            // gives 30, cut down if wheelMaxAngle is smaller. In drift step 3 it is mirrored to
            // show counter-steer.
            fTorgueSteerAngle = steering * maximumSteerAngle * 3f;

            if (fTorgueSteerAngle > wheelMaxAngle)
            {
                fTorgueSteerAngle = wheelMaxAngle;
            }
            else if (fTorgueSteerAngle < -wheelMaxAngle)
            {
                fTorgueSteerAngle = -wheelMaxAngle;
            }

            if (DriftStep == 3)
            {
                fTorgueSteerAngle = -fTorgueSteerAngle;
            }

            // Mesh rotations are rebuilt every step: the front pair gets the world yaw and the
            // rear pair gets identity. Each is then multiplied by its collider's world pose
            // rotation.
            ModelWheels.WheelObj[1].rotation =
            ModelWheels.WheelObj[0].rotation =
            Quaternion.AngleAxis(fTorgueSteerAngle, Vector3.up);

            ModelWheels.WheelObj[3].rotation =
            ModelWheels.WheelObj[2].rotation = Quaternion.identity;

            Vector3 vTrans;
            Quaternion vRot;

            for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
            {
                wheelColliders[i].GetWorldPose(out vTrans, out vRot);
                ModelWheels.WheelObj[i].position = vTrans;
                ModelWheels.WheelObj[i].rotation *= vRot;
            }

            UpdateStateIsGround();

            SetReplayMoveEvent(steering, accel, footBrake, _Drift, v_startbooster);

            // After a flip, throttle is cut while airborne, and the first grounded step ends the
            // flip state. Nitro only updates when no flip is pending, and it counts as not
            // drifting while sliding.
            if (flipEndTime > 0)
            {
                if (DistanceToGround > 0)
                {
                    accel = 0f;
                }
                else
                {
                    flipEndTime = 0;
                }
            }
            else if (Nitro != null)
            {
                int nDrift = (stateFlags.IsSet(((int)State.Sliding))) ? 0 : IsDrift;
                Nitro.Update(CurrentSpeed, DistanceToGround, nDrift, Time.deltaTime);
            }

            // clamp input values
            steering = Mathf.Clamp(steering, -1, 1);
            // Throttle and brake are treated as binary here: any non-zero input, including a
            // negative one, becomes 1.
            if (accel == 0)
            {
                AccelInput = accel = 0.0f;
            }
            else
            {
                AccelInput = accel = 1.0f;
            }

            if (footBrake == 0)
            {
                BrakeInput = footBrake = 0.0f;
            }
            else
            {
                BrakeInput = footBrake = 1.0f;
            }

            // While drifting, the drift table's extra angle is added to the steer limit and
            // DriftHelper shapes the motion. The rear handbrake is left untouched on the step that
            // starts a drift.
            if (IsDrift != 0)
            {
                // for normal turning of car, the wheels are set at different angles
                // this effect is increased for sharp turns. This is simple Ackermann steering
                steerAngle = steering * (MaximumSteerAngle + driftInfo.SteerAngle);
                wheelColliders[1].steerAngle = wheelColliders[0].steerAngle = steerAngle;
                DriftHelper(bIsFrictionDrift);

                ApplyDrive(accel, footBrake);

                if (bIsFrictionDrift == false)
                {
                    if (handBrake > 0f)
                    {
                        float hbTorque = handBrake * maxHandbrakeTorque;
                        wheelColliders[3].brakeTorque = wheelColliders[2].brakeTorque = hbTorque;
                    }
                    else
                    {
                        wheelColliders[3].brakeTorque = wheelColliders[2].brakeTorque = 0f;
                    }
                }
            }
            else
            {
                // for normal turning of car, the wheels are set at different angles
                // this effect is increased for sharp turns. This is simple Ackermann steering
                steerAngle = steering * MaximumSteerAngle;
                wheelColliders[1].steerAngle = wheelColliders[0].steerAngle = steerAngle;
                SteerHelper();
                ApplyDrive(accel, footBrake);
                // In normal driving the handbrake brakes all four wheels. With no throttle or
                // brake, all four are braked fully only when the nose points above the horizon and
                // the car rolls backward, which holds it on slopes. Otherwise earlier brake torque
                // stays as it is.
                if (handBrake > 0f)
                {
                    float hbTorque = handBrake * maxHandbrakeTorque;

                    wheelColliders[3].brakeTorque = wheelColliders[2].brakeTorque =
                   wheelColliders[1].brakeTorque = wheelColliders[0].brakeTorque = hbTorque;
                }
                else
                {
                    if (accel == 0 && footBrake == 0)
                    {
                        float fAngle = Vector3.Angle(Vector3.up, m_Tr.forward);
                        if (fAngle < 90.0f)
                        {
                            float upSpeed = Vector3.Dot(m_Tr.forward, rigidbody.velocity);
                            if (upSpeed < 0)
                            {
                                wheelColliders[3].brakeTorque = wheelColliders[2].brakeTorque =
                                wheelColliders[1].brakeTorque = wheelColliders[0].brakeTorque = maxHandbrakeTorque;
                            }
                        }
                    }
                    else
                    {
                        wheelColliders[3].brakeTorque = wheelColliders[2].brakeTorque = 0f;
                        wheelColliders[1].brakeTorque = wheelColliders[0].brakeTorque = 0f;
                    }
                }
            }

            // ApplyDrive has already run with the previous currentTorque. TractionControl below
            // updates torque and ground friction, so changes take effect on the following step.
            AddDownForce();
            TractionControl(steering);
            PlayServoSound(steering);

            // prevPos and prevSteering feed the drift distance and steering-direction checks on
            // the next step.
            prevPos = m_Tr.position;
            prevSteering = steering;


            //Multi
            if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY &&
                ControlType == Control.LocalPlayer &&
                RaceInfo != null)
            {
                MultiMgr.Instance.SendMove(m_Tr.position, m_Tr.rotation.eulerAngles, rigidbody.velocity,
                    rigidbody.angularVelocity, RaceInfo.Ranking, steering, AccelInput, BrakeInput, _Drift, v_startbooster);
            }
        }

        /// <summary>
        /// While the super booster shield is on, pins the car to the track under the spline cursor,
        /// facing along the spline, with zero velocity. Otherwise it returns false and does
        /// nothing. The ray starts 3 units above the cursor point and falls back to the point
        /// itself if no track is found within 10 units.
        /// </summary>
        private bool SupperBoosterMove(float steering)
        {

            if (IsSuperBoosterShield == false)
            {
                return false;
            }

            RaycastHit hit;

            Vector3 vCapPos = splinePoint_.SplinePointPos;
            m_Tr.forward = splinePoint_.SplinePointDir;
            vCapPos.y += 3.0f;
            if (Physics.Raycast(vCapPos, Constants.Vec3.Down, out hit, 10f, Constants.LayerMask.Track))
            {
                vCapPos = hit.point;
                m_Tr.position = vCapPos;
            }
            else
            {
                vCapPos = splinePoint_.SplinePointPos;
                m_Tr.position = vCapPos;
            }

            rigidbody.velocity = Constants.Vec3.Zero;
            PlayServoSound(steering);

            return true;
        }

        /// <summary>
        /// Refreshes IsBooster from torque boosting, the super booster shield or active nitro. It
        /// outputs nitro's extra torque only while nitro is in use, and zero otherwise.
        /// </summary>
        public void CheckBooster(out float _AddnitroTorque)
        {
            IsBooster = torqueController.IsBoosting;
            if (IsSuperBoosterShield)
            {
                IsBooster = true;
            }
            if (Nitro != null)
            {
                if (Nitro.IsUsed)
                {
                    IsBooster = true;
                    _AddnitroTorque = Nitro.AddTorque;
                }
                else
                {
                    _AddnitroTorque = 0f;
                }
            }
            else
            {
                _AddnitroTorque = 0f;
            }
        }

        /// <summary>
        /// Converts currentTorque plus item, shield and nitro torque into wheel motor torque; the
        /// extra part is doubled while drifting. Below the velocity cap the sum is divided by 4 for
        /// four-wheel drive and by 22 for the other drive types, then scaled by the torque factor.
        /// At or above the cap, each axle's torque is nudged by 1 toward zero per call.
        /// </summary>
        private void ApplyDrive(float accel, float footBrake)
        {
            float thrustTorque;

            float fAddtionalTorque = torqueController.AdditionalTorque;

            float fEtcTorque = 0f;

            CheckBooster(out fEtcTorque);

            fAddtionalTorque += Event_Shield.Torgue + fEtcTorque;

            if (IsDrift != 0)
            {
                fAddtionalTorque *= 2f;
            }
            if (footBrake > 0f)
            {
                accel = -1f;
            }

            if (RigidbodyVelocityMagnitude < maxVelocityMagnitude_)
            {
                switch (carDriveType)
                {
                    case DriveType.FourWheelDrive:
                        {
                            // Optimization : Divide by the number of turning wheels and set each turn speed, not the initial thruttle() value.
                            thrustTorque = (currentTorque + fAddtionalTorque) / 4f;

                            thrustTorque *= torqueController.TorqueFactor;

                            wheelColliders[1].motorTorque =
                                wheelColliders[0].motorTorque =
                                wheelColliders[3].motorTorque =
                                wheelColliders[2].motorTorque = thrustTorque;
                        }
                        break;
                    case DriveType.FrontWheelDrive:
                        // make thrustTorque smaller for more controlable car and set thrustTorque
                        thrustTorque = (currentTorque + fAddtionalTorque) / 22f;

                        thrustTorque *= torqueController.TorqueFactor;

                        wheelColliders[1].motorTorque =
                                wheelColliders[0].motorTorque = (thrustTorque * 10f);

                        wheelColliders[3].motorTorque =
                            wheelColliders[2].motorTorque = thrustTorque;
                        break;
                    case DriveType.RearWheelDrive:
                        // make thrustTorque smaller for more controlable car and set thrustTorque
                        thrustTorque = (currentTorque + fAddtionalTorque) / 22f;

                        thrustTorque *= torqueController.TorqueFactor;

                        wheelColliders[1].motorTorque =
                                wheelColliders[0].motorTorque = thrustTorque;

                        wheelColliders[3].motorTorque =
                            wheelColliders[2].motorTorque = (thrustTorque * 10f);
                        break;
                }
            }
            else
            {
                if (wheelColliders[1].motorTorque < 0f)
                {
                    wheelColliders[1].motorTorque = wheelColliders[0].motorTorque =
                        wheelColliders[1].motorTorque + 1f;
                    wheelColliders[3].motorTorque = wheelColliders[2].motorTorque =
                        wheelColliders[3].motorTorque + 1f;
                }
                else
                {
                    wheelColliders[1].motorTorque = wheelColliders[0].motorTorque =
                        wheelColliders[1].motorTorque - 1f;
                    wheelColliders[3].motorTorque = wheelColliders[2].motorTorque =
                        wheelColliders[3].motorTorque - 1f;
                }
            }
        }


        private void CapSpeed()
        {
        }

        /// <summary>
        /// While airborne, waits for the nose to stop swinging away from straight down. It then
        /// slerps the body toward its velocity direction by deltaTime ×
        /// preserveDirectionWhileInAir, clamped to 0.001 to 1.
        /// </summary>
        private void PreserveDirectionInAir()
        {
            float upAngle = Vector3.Angle(Vector3.down, m_Tr.forward);
            if (OldUpAngle < upAngle)
            {
                OldUpAngle = upAngle;
                return;
            }

            float rollFactor = Time.deltaTime * preserveDirectionWhileInAir;

            rollFactor = Mathf.Clamp(rollFactor, 0.001f, 1.0f);
            rigidbody.MoveRotation(Quaternion.Slerp(rigidbody.rotation, Quaternion.LookRotation(rigidbody.velocity), rollFactor));
        }

        /// <summary>
        /// Pushes a grounded car along its own down axis by downForce × cf. Remote players are
        /// skipped, and airborne cars only get direction preservation. When both speed bounds are
        /// zero, cf is speed × oldVerAddForceFactor. Otherwise it is CurrentSpeed's 0 to 1 position
        /// between the bounds, and nothing is applied below the lower bound. For example, bounds 5
        /// and 105 at speed 55 give 0.5.
        /// </summary>
        private void AddDownForce()
        {
            if (ControlType == Control.Player)
            {
                return;
            }

            if (DistanceToGround > 0)
            {
                PreserveDirectionInAir();
                return;
            }
            if (wheelColliders[0].attachedRigidbody == null)
            {
                return;
            }
            if (downForce.Equals(0)) { return; }

            float cf = 0;
            if ((0.0f == minSpeedForDownForce) && (minSpeedForDownForce == topSpeedForDownForce))
            {
                cf = wheelColliders[0].attachedRigidbody.velocity.magnitude * oldVerAddForceFactor;
                
            }
            else
            {
                if (CurrentSpeed < minSpeedForDownForce)
                {
                    return;
                }
                cf = (topSpeedForDownForce <= minSpeedForDownForce) ? 1f :
                                                Mathf.InverseLerp(minSpeedForDownForce, topSpeedForDownForce, CurrentSpeed);
                cf = Mathf.Clamp(cf, 0f, 1f);
            }

            wheelColliders[0].attachedRigidbody.AddForce(-m_Tr.up * downForce * cf);
        }

        /// <summary>
        /// Reads each wheel's ground effect. Jump and tunnel ground set the booster torque rate,
        /// and the last such wheel wins. Jump ground adds an upward force only while airborne;
        /// tunnel ground pulls along the car's down axis. The rate goes back to 1 when no wheel is
        /// on such ground.
        /// </summary>
        private void UpdateGroundEffect()
        {
            torqueController.GroundEffectTorqueRate_ = 1f;

            if (wheelColliders[0].attachedRigidbody == null)
            {
                return;
            }
            float upAirForce = 0f;
            float downAirForce = 0f;
            for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
            {
                if (GroundEffectType_[i] == null)
                {
                    continue;
                }

                if (GroundEffectType_[i].EffectType_ == GroundMaterial.eEffect.NONE)
                {
                    continue;
                }
                else if (GroundEffectType_[i].EffectType_ == GroundMaterial.eEffect.JUMP)
                {
                    torqueController.GroundEffectTorqueRate_ = GroundEffectType_[i].BoosterTorqueRate_;
                    if (DistanceToGround > 0)
                    {
                        upAirForce = GroundEffectType_[i].Force_;
                    }
                }
                else if (GroundEffectType_[i].EffectType_ == GroundMaterial.eEffect.TUNNEL)
                {
                    torqueController.GroundEffectTorqueRate_ = GroundEffectType_[i].BoosterTorqueRate_;
                    downAirForce = GroundEffectType_[i].Force_;
                }
            }

            if (upAirForce > 0)
            {
                rigidbody.AddForce(Vector3.up * upAirForce);
            }
            if (downAirForce > 0)
            {
                rigidbody.AddForce(-m_Tr.up * downAirForce);
            }
        }

        /// <summary>
        /// Records the ground under one wheel. If its GroundID differs from the last one applied,
        /// it refreshes that wheel's normal and drift friction offsets and its wheel effect. It
        /// also refreshes the torque rate, steer angles and velocity rates shared by all wheels,
        /// and returns true so the caller reapplies friction. A null material resets the slot.
        /// </summary>
        private bool SetGroundMaterial(int _WheelSlot, GroundMaterial _groundMaterial)
        {
            if (_WheelSlot >= MAX_WHEEL_COUNT)
            {
                return false;
            }

            if (GroundEffectType_[_WheelSlot] != _groundMaterial)
            {
                if (_groundMaterial != null)
                {
                    GroundEffectType_[_WheelSlot] = _groundMaterial;

                    if (groundID_[_WheelSlot] != _groundMaterial.GroundID_)
                    {
                        groundID_[_WheelSlot] = _groundMaterial.GroundID_;
                        groundFForwardCurve_[_WheelSlot] = _groundMaterial.GetFForwardFriction(BodyType);
                        groundFSideCurve_[_WheelSlot] = _groundMaterial.GetFSidewaysFriction(BodyType);
                        groundRForwardCurve_[_WheelSlot] = _groundMaterial.GetRForwardFriction(BodyType);
                        groundRSideCurve_[_WheelSlot] = _groundMaterial.GetRSidewaysFriction(BodyType);
                        d_groundFForwardCurve_[_WheelSlot] = _groundMaterial.GetFForwardFriction(BodyType, true);
                        d_groundFSideCurve_[_WheelSlot] = _groundMaterial.GetFSidewaysFriction(BodyType, true);
                        d_groundRForwardCurve_[_WheelSlot] = _groundMaterial.GetRForwardFriction(BodyType, true);
                        d_groundRSideCurve_[_WheelSlot] = _groundMaterial.GetRSidewaysFriction(BodyType, true);
                        wheelEffects[_WheelSlot].SetGroundMaterial(_groundMaterial);
                        groundFullTorqueRate = _groundMaterial.GetFullTorqueRate(BodyType);
                        groundSteerAngle = _groundMaterial.GetSteerAngle(BodyType);
                        d_groundSteerAngle = _groundMaterial.GetSteerAngle(BodyType, true);
                        groundVelocityRate = _groundMaterial.GetVelocityRate(BodyType);
                        d_groundVelocityRate = _groundMaterial.GetVelocityRate(BodyType, true);
                        return true;
                    }
                }
                else
                {
                    InitGroundMaterial(_WheelSlot);
                }
            }

            return false;
        }

        /// <summary>
        /// Clears one wheel's ground and resets the shared ground rates to neutral: full torque at
        /// ×1 and no steer or velocity change.
        /// </summary>
        private void InitGroundMaterial(int _WheelSlot)
        {
            if (_WheelSlot >= MAX_WHEEL_COUNT)
            {
                return;
            }
            wheelEffects[_WheelSlot].SetGroundMaterial(null);
            GroundEffectType_[_WheelSlot] = null;
            groundID_[_WheelSlot] = 0;
            groundFullTorqueRate = 1.0f;
            groundSteerAngle = 0.0f;
            groundVelocityRate = 0.0f;
            d_groundVelocityRate = 0.0f;
        }

        /// <summary>
        /// Drives skid trails and skid audio for one wheel. A wheel in the air, shown by a zero hit
        /// normal, stops both. While drifting, a trail always shows and drift audio plays if no
        /// wheel is already sounding. Otherwise trail and skid audio need a slip threshold to be
        /// reached and the spin flag to be set.
        /// </summary>
        private void CheckForWheelSpin(int _Slot, WheelHit _wheelHit, bool _isSpin)
        {
            if (_Slot >= MAX_WHEEL_COUNT)
            {
                return;
            }
            if (wheelEffects[_Slot] == null)
            {
                return;
            }
            if (_wheelHit.normal.Equals(Vector3.zero))
            {
                if (wheelEffects[_Slot].IsPlayingAudio)
                {
                    wheelEffects[_Slot].StopAudio();
                }

                wheelEffects[_Slot].EndSkidTrail();
                return;
            }

            if (IsDrift.Equals(0))
            {
                if (Mathf.Abs(_wheelHit.forwardSlip) >= forwardSlip
    || Mathf.Abs(_wheelHit.sidewaysSlip) >= sidewaysSlip)
                {
                    if (_isSpin)
                    {
                        wheelEffects[_Slot].StartSkidTrail();
                        if (AnySkidSoundPlaying() == false)
                        {
                            wheelEffects[_Slot].PlayAudio(false);
                        }
                        return;
                    }
                }

                if (wheelEffects[_Slot].IsPlayingAudio)
                {
                    wheelEffects[_Slot].StopAudio();
                }

                wheelEffects[_Slot].EndSkidTrail();
            }
            else
            {
                wheelEffects[_Slot].StartSkidTrail();
                if (AnySkidSoundPlaying() == false)
                {
                    wheelEffects[_Slot].PlayAudio(true);
                }
            }
        }

        /// <summary>
        /// Per step, updates each wheel's ground material and skid effects and reapplies friction
        /// when any ground id changed. It then applies the ground forces and updates currentTorque
        /// from the binary throttle and brake inputs.
        /// </summary>
        private void TractionControl(float _steering)
        {
            WheelHit wheelHit;

            bool bIsGroundPrameterChanged = false;
            bool bIsSpin = false;
            if (_steering < -1 || _steering > 1)
            {
                if (RigidbodyVelocityMagnitude > Constants.GlobalWeight_REAL.TurnSkidSpeed_)
                {
                    bIsSpin = true;
                }
            }

            // handle speed
            switch (carDriveType)
            {
                // All three drive-type cases run the same loop over all four wheels.
                case DriveType.FourWheelDrive:

                    for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
                    {
                        wheelColliders[i].GetGroundHit(out wheelHit);
                        GroundMaterial cGroundM = null;

                        if (wheelHit.collider != null)
                        {
                            cGroundM = wheelHit.collider.GetComponent<GroundMaterial>();
                            if (SetGroundMaterial(i, cGroundM))
                            {
                                bIsGroundPrameterChanged = true;
                            }
                        }

                        CheckForWheelSpin(i, wheelHit, bIsSpin);
                    }

                    break;
                case DriveType.RearWheelDrive:
                    for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
                    {
                        wheelColliders[i].GetGroundHit(out wheelHit);
                        GroundMaterial cGroundM = null;

                        if (wheelHit.collider != null)
                        {
                            cGroundM = wheelHit.collider.GetComponent<GroundMaterial>();

                            if (SetGroundMaterial(i, cGroundM))
                            {
                                bIsGroundPrameterChanged = true;
                            }
                        }

                        CheckForWheelSpin(i, wheelHit, bIsSpin);
                    }
                    break;

                case DriveType.FrontWheelDrive:
                    for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
                    {
                        wheelColliders[i].GetGroundHit(out wheelHit);
                        GroundMaterial cGroundM = null;

                        if (wheelHit.collider != null)
                        {
                            cGroundM = wheelHit.collider.GetComponent<GroundMaterial>();

                            if (SetGroundMaterial(i, cGroundM))
                            {
                                bIsGroundPrameterChanged = true;
                            }
                        }

                        CheckForWheelSpin(i, wheelHit, bIsSpin);
                    }
                    break;
            }
            if (bIsGroundPrameterChanged)
            {
                SetWheelFriction();
            }

            UpdateGroundEffect();

            // Torque ceiling scaled by the ground's full-torque rate; below the limit speed, the
            // LimitTouque rate replaces it. For example, full torque 3000 on ground rate 0.8 gives
            // 2400, or 1500 below the limit speed with a rate of 0.5.
            float _fwheelFullTorque = fullTorqueOverAllWheels * groundFullTorqueRate;

            if (RigidbodyVelocityMagnitude < this.LimitTouque.LimitSpeed)
            {
                _fwheelFullTorque = fullTorqueOverAllWheels * this.LimitTouque.TouqueRate;
            }

            // Throttle alone jumps torque straight to the ceiling. With no input, torque decays
            // toward zero without crossing it: 100 with reverseTorque 30 becomes 70, 40, 10, then
            // 0. Brake, including brake with throttle, lowers torque by twice reverseTorque, down
            // to minus the ground-scaled full torque.
            if (BrakeInput == 0.0f && AccelInput > 0.0f)
            {
                currentTorque = AccelInput * _fwheelFullTorque;
                if (currentTorque > _fwheelFullTorque)
                {
                    currentTorque = _fwheelFullTorque;
                }
            }
            else if (AccelInput == 0.0f && BrakeInput == 0.0f)
            {
                if (currentTorque < 0.0f)
                {
                    currentTorque += reverseTorque;

                    if (currentTorque > 0.0f)
                    {
                        currentTorque = 0.0f;
                    }
                }
                else
                {
                    currentTorque -= reverseTorque;
                    if (currentTorque < 0.0f)
                    {
                        currentTorque = 0.0f;
                    }
                }
            }
            else if (BrakeInput > 0.0f)
            {
                currentTorque -= reverseTorque * 2f;
                if (currentTorque < -fullTorqueOverAllWheels * groundFullTorqueRate)
                {
                    currentTorque = -fullTorqueOverAllWheels * groundFullTorqueRate;
                }
            }
        }

        /// <summary>
        /// Rebuilds each wheel's forward and sideways friction curves as the car's base front or
        /// rear curve plus that wheel's ground offsets. The drift offsets are used while IsDrift is
        /// non-zero, so this must run whenever a drift starts or ends.
        /// </summary>
        private void SetWheelFriction()
        {
            if (IsDrift == 0)
            {
                for (int i = 0; i < 2; ++i)
                {
                    WheelFrictionCurve _Forward = originalForwardCurveF;

                    _Forward.extremumSlip += groundFForwardCurve_[i].extremumSlip;
                    _Forward.extremumValue += groundFForwardCurve_[i].extremumValue;
                    _Forward.asymptoteSlip += groundFForwardCurve_[i].asymptoteSlip;
                    _Forward.asymptoteValue += groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = _Forward;

                    WheelFrictionCurve _Side = originalSideCurveF;
                    _Side.extremumSlip += groundFSideCurve_[i].extremumSlip;
                    _Side.extremumValue += groundFSideCurve_[i].extremumValue;
                    _Side.asymptoteSlip += groundFSideCurve_[i].asymptoteSlip;
                    _Side.asymptoteValue += groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = _Side;
                }
                for (int i = 2; i < MAX_WHEEL_COUNT; ++i)
                {
                    WheelFrictionCurve _Forward = originalForwardCurveB;

                    _Forward.extremumSlip += groundFForwardCurve_[i].extremumSlip;
                    _Forward.extremumValue += groundFForwardCurve_[i].extremumValue;
                    _Forward.asymptoteSlip += groundFForwardCurve_[i].asymptoteSlip;
                    _Forward.asymptoteValue += groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = _Forward;

                    WheelFrictionCurve _Side = originalSideCurveB;
                    _Side.extremumSlip += groundFSideCurve_[i].extremumSlip;
                    _Side.extremumValue += groundFSideCurve_[i].extremumValue;
                    _Side.asymptoteSlip += groundFSideCurve_[i].asymptoteSlip;
                    _Side.asymptoteValue += groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = _Side;
                }
            }
            else
            {
                for (int i = 0; i < 2; ++i)
                {
                    WheelFrictionCurve _Forward = originalForwardCurveF;

                    _Forward.extremumSlip += d_groundFForwardCurve_[i].extremumSlip;
                    _Forward.extremumValue += d_groundFForwardCurve_[i].extremumValue;
                    _Forward.asymptoteSlip += d_groundFForwardCurve_[i].asymptoteSlip;
                    _Forward.asymptoteValue += d_groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = _Forward;

                    WheelFrictionCurve _Side = originalSideCurveF;
                    _Side.extremumSlip += d_groundFSideCurve_[i].extremumSlip;
                    _Side.extremumValue += d_groundFSideCurve_[i].extremumValue;
                    _Side.asymptoteSlip += d_groundFSideCurve_[i].asymptoteSlip;
                    _Side.asymptoteValue += d_groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = _Side;
                }
                for (int i = 2; i < MAX_WHEEL_COUNT; ++i)
                {
                    WheelFrictionCurve _Forward = originalForwardCurveB;

                    _Forward.extremumSlip += d_groundFForwardCurve_[i].extremumSlip;
                    _Forward.extremumValue += d_groundFForwardCurve_[i].extremumValue;
                    _Forward.asymptoteSlip += d_groundFForwardCurve_[i].asymptoteSlip;
                    _Forward.asymptoteValue += d_groundFForwardCurve_[i].asymptoteValue;
                    wheelColliders[i].forwardFriction = _Forward;

                    WheelFrictionCurve _Side = originalSideCurveB;
                    _Side.extremumSlip += d_groundFSideCurve_[i].extremumSlip;
                    _Side.extremumValue += d_groundFSideCurve_[i].extremumValue;
                    _Side.asymptoteSlip += d_groundFSideCurve_[i].asymptoteSlip;
                    _Side.asymptoteValue += d_groundFSideCurve_[i].asymptoteValue;
                    wheelColliders[i].sidewaysFriction = _Side;
                }
            }
        }

        /// <summary>
        /// Stops skid effects, clears drift state and the local user's drift input, and restores
        /// normal friction. A normal end opens an exit window of driftInfo.EndBoosterTime for
        /// SteerHelper and kills spin; an interrupted end sets the window to the current time
        /// instead. A new drift can only count as started 0.1 s later.
        /// </summary>
        private void EndDrift(bool _isNormal = true)
        {
            for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
            {
                if (wheelEffects[i] == null)
                {
                    continue;
                }

                if (wheelEffects[i].IsPlayingAudio)
                {
                    wheelEffects[i].StopAudio();
                }

                wheelEffects[i].EndSkidTrail();
            }

            if (ControlType == Control.LocalPlayer)
            {
                userControl.isDrift = false;
            }

            IsDrift = 0;
            DriftStep = 0;
            CurrentDriftRot = 0f;
            AddReverseAngle = 0f;

            if (_isNormal)
            {
                EndDriftBoosterTime = Time.time + driftInfo.EndBoosterTime;
                rigidbody.angularVelocity = Vector3.zero;
            }
            else
            {
                EndDriftBoosterTime = Time.time;
            }
            EndDriftTime = Time.time + 0.1f;
            DriftDistance = 0f;
            DriftEndCheckTime = 0.0f;
            SetWheelFriction();
        }

        /// <summary>
        /// Starts or maintains a drift. While drifting, reversing the steering flips direction into
        /// recovery step 4. The drift ends in any of these cases: no steering after the end-check
        /// deadline, leaving the ground after it, easing the steering after it, speed below
        /// EndSpeed, the hold time running out, exceeding the drift distance, or moving backward.
        /// </summary>
        private bool CheckDrift(float steering, bool v_drift)
        {
            bool startDrift = false;

            if (IsDrift == 0)
            {
                // Because && binds tighter than ||, sliding alone starts a drift, whatever the
                // input, speed or ground contact. Otherwise a drift needs drift input, non-zero
                // steering, more than LimitSpeed and ground contact, and it follows the steering
                // sign.
                if ((true == v_drift && 0.0f != steering && driftInfo.LimitSpeed < CurrentSpeed) && 0.0f == DistanceToGround || stateFlags.IsSet((int)State.Sliding))
                {
                    if (steering < 0)
                    {
                        IsDrift = -1;
                    }
                    else
                    {
                        IsDrift = 1;
                    }

                    CurrentDriftRot = 0f;
                    AddReverseAngle = 0f;
                    DriftDistance = 0f;
                    DriftStep = 0;
                    oldVelocityNormalized = rigidbody.velocity.normalized;
                    oldVelocityMagnitude = rigidbody.velocity.magnitude;
                    rigidbody.maxAngularVelocity = driftInfo.MaxAngularVelocity;
                    DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                    DriftHoldTime = Time.time + driftInfo.HoldTime;
                    SetWheelFriction();

                    if (EndDriftTime < Time.time)
                    {
                        startDrift = true;
                        AddDriftbrakeTorque = 0.0f;
                    }

                }
            }
            else
            {
                if (0.0f != steering)
                {
                    if (steering < 0)
                    {
                        if (IsDrift != -1)
                        {
                            IsDrift = -1;
                            DriftStep = 4;
                            oldVelocityNormalized = rigidbody.velocity.normalized;
                        }
                    }
                    else
                    {
                        if (IsDrift != 1)
                        {
                            IsDrift = 1;
                            DriftStep = 4;
                            oldVelocityNormalized = rigidbody.velocity.normalized;
                        }
                    }
                }

                if (0.0f == steering)
                {
                    if (DriftEndCheckTime < Time.time)
                    {
                        EndDrift();
                    }
                }
                else
                {
                    if (0 < DistanceToGround && DriftEndCheckTime < Time.time)
                    {
                        EndDrift(false);
                    }
                    // Easing the steering toward centre, with the same sign but a smaller
                    // magnitude than last step, resets the accumulated yaw and raises the step-2
                    // exit angle by 10. The drift then ends if the deadline has passed. Holding or
                    // increasing the steering pushes the deadline forward.
                    if (DriftStep != 4)
                    {
                        //이전 입력이 <0, 현재 입력 <= 0
                        if (0.0f > prevSteering && 0.0f >= steering)
                        {
                            if (prevSteering < steering)
                            {
                                CurrentDriftRot = 0.0f;
                                AddReverseAngle = 10.0f;
                                if (DriftEndCheckTime < Time.time)
                                {
                                    EndDrift();
                                }
                            }
                            else
                            {
                                DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                            }
                        }
                        else if (0.0f < prevSteering && 0.0f <= steering)
                        {
                            //이전 입력 > , 현재 입력 >=
                            if (prevSteering > steering)
                            {
                                CurrentDriftRot = 0.0f;
                                AddReverseAngle = 10.0f;
                                if (DriftEndCheckTime < Time.time)
                                {
                                    EndDrift();
                                }
                            }
                            else
                            {
                                DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                            }
                        }
                        else
                        {
                            DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                        }
                    }
                    else
                    {
                        DriftEndCheckTime = Time.time + driftInfo.EndCheckTime;
                    }
                }

                // 낮은 속도 체크
                if (CurrentSpeed < driftInfo.EndSpeed)
                {
                    EndDrift();
                }
                //드리프트 홀딩시간 체크
                else if (DriftHoldTime < Time.time)
                {
                    EndDrift();
                }

                //드리프트 자동 종료 거리 체크
                else if (driftInfo.Distance < DriftDistance)
                {
                    EndDrift();
                }
                else if (0 > Vector3.Dot(m_Tr.forward, rigidbody.velocity))
                {
                    EndDrift();
                }
            }

            return startDrift;
        }

        /// <summary>
        /// Shapes velocity and heading during a grounded drift. Steps 0 to 3 are entry phases with
        /// their own slip rates, ending in a held angle. Step 4 is the recovery after a steering
        /// reversal.
        /// </summary>
        private void DriftHelper(bool _StartDrift)
        {
            if (DistanceToGround != 0)
            {
                return;
            }

            // In steps 0 to 3 the speed never drops: a lower current speed is replaced by the
            // saved one. The exception is braking on a step other than the start, which blends 80
            // % saved with 20 % current; for example, saved 30 and current 20 give 28.
            bool bSave = false;
            float magVelocity = rigidbody.velocity.magnitude;
            if (magVelocity < oldVelocityMagnitude)
            {
                magVelocity = oldVelocityMagnitude;
                bSave = true;
            }

            if (DriftStep == 0)
            {
                // Direction is blended on the XZ plane between the current and the saved direction
                // by this step's slip rate plus the ground's drift velocity rate.
                Vector3 vel = Math.LerpOnXZPlaneNormalized(rigidbody.velocity.normalized, oldVelocityNormalized,
                                            driftInfo.SlipRate1 + d_groundVelocityRate);

                if (false == _StartDrift && BrakeInput >= 1.0f)
                {
                    magVelocity = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                    bSave = false;
                }

                rigidbody.velocity = magVelocity * vel.normalized;
            }
            else if (DriftStep == 1)
            {
                Vector3 vel = Math.LerpOnXZPlaneNormalized(rigidbody.velocity.normalized, oldVelocityNormalized,
                                            driftInfo.SlipRate2 + d_groundVelocityRate);

                if (false == _StartDrift && BrakeInput >= 1.0f)
                {
                    magVelocity = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                    bSave = false;
                }

                rigidbody.velocity = magVelocity * vel.normalized;
            }
            else if (DriftStep == 2)
            {
                Vector3 vel = Math.LerpOnXZPlaneNormalized(rigidbody.velocity.normalized, oldVelocityNormalized,
                                            driftInfo.SlipRate3 + d_groundVelocityRate);

                if (false == _StartDrift && BrakeInput >= 1.0f)
                {
                    magVelocity = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                    bSave = false;
                }

                rigidbody.velocity = magVelocity * vel.normalized;
            }
            else if (DriftStep == 3)
            {
                Vector3 vel = Math.LerpOnXZPlaneNormalized(rigidbody.velocity.normalized, oldVelocityNormalized,
                                            driftInfo.SlipRate4 + d_groundVelocityRate);

                if (false == _StartDrift && BrakeInput >= 1.0f)
                {
                    magVelocity = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                    bSave = false;
                }

                rigidbody.velocity = magVelocity * vel.normalized;
            }
            else
            {
                // Recovery always blends speed 80/20 and uses only the ground rate for direction.
                bSave = false;
                magVelocity = oldVelocityMagnitude * 0.8f + rigidbody.velocity.magnitude * 0.2f;
                Vector3 vel = Math.LerpOnXZPlaneNormalized(rigidbody.velocity.normalized, oldVelocityNormalized,
                                                            d_groundVelocityRate);

                rigidbody.velocity = magVelocity * vel;
            }


            // A recent car collision adds its stored push on top of the shaped velocity until the
            // push time passes.
            if (0.0f < relativeVelocityTime)
            {
                if (relativeVelocityTime < Time.time)
                {
                    relativeVelocityTime = 0.0f;
                    relativeVelocity = Constants.Vec3.Zero;
                }
                rigidbody.velocity += relativeVelocity;
            }

            oldVelocityNormalized = rigidbody.velocity.normalized;
            if (bSave)
            {
                oldVelocityMagnitude = rigidbody.velocity.magnitude;
            }

            // Yaw speed scales with saved speed divided by 40. CurrentDriftRot grows every step
            // and the car turns by the running total, so the turn speeds up. For example, at speed
            // 40 with TransformRotate 60 and 0.02 s steps, the per-step turn grows by 1.2° each
            // step.
            float fSpeed = oldVelocityMagnitude / 40f;
            float fRotSpeed = driftInfo.TransformRotate;
            float fRotSpeed2 = 4f;

            if (DriftStep == 0)
            {
                CurrentDriftRot += fRotSpeed * Time.deltaTime * fSpeed;
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -CurrentDriftRot);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, CurrentDriftRot);
                }



                // Entry advances when the angle between heading and saved velocity exceeds
                // SeparationAngle1, then SeparationAngle2, then SeparationAngle3 plus
                // AddReverseAngle. The else branches keep the current step.
                float fTmpAngle = Math.AngleOnXZPlane(oldVelocityNormalized, m_Tr.forward);
                if (fTmpAngle > driftInfo.SeparationAngle1)
                {
                    DriftStep = 1;
                }
            }
            else if (DriftStep == 1)
            {
                CurrentDriftRot += fRotSpeed * Time.deltaTime * fSpeed;
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -CurrentDriftRot);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, CurrentDriftRot);
                }
                float fTmpAngle = Math.AngleOnXZPlane(oldVelocityNormalized, m_Tr.forward);
                if (fTmpAngle > driftInfo.SeparationAngle2)
                {
                    DriftStep = 2;
                }
                else if (fTmpAngle < driftInfo.SeparationAngle1)
                {
                    DriftStep = 1;
                }
            }
            else if (DriftStep == 2)
            {
                CurrentDriftRot += fRotSpeed * Time.deltaTime * fSpeed;
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -CurrentDriftRot);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, CurrentDriftRot);
                }

                float fTmpAngle = Math.AngleOnXZPlane(oldVelocityNormalized, m_Tr.forward);
                if (fTmpAngle > driftInfo.SeparationAngle3 + AddReverseAngle)
                {
                    // On entering step 3, the separation angle is stored with a sign that depends
                    // on which side of the car the saved velocity lies.
                    DriftStep = 3;

                    if (0 > Vector3.Dot(oldVelocityNormalized, m_Tr.right))
                    {
                        ChangeDriftAngle = -fTmpAngle;
                    }
                    else
                    {
                        ChangeDriftAngle = fTmpAngle;
                    }
                }
                else if (fTmpAngle < driftInfo.SeparationAngle2)
                {
                    DriftStep = 2;
                }
            }
            else if (DriftStep == 3)
            {
                // Step 3 adds squared step lengths to DriftDistance; for example, two 0.5-unit
                // steps add 0.5. It also rotates the car by the difference between the current
                // signed angle and ChangeDriftAngle, which holds the drift angle.
                DriftDistance += (m_Tr.position - prevPos).sqrMagnitude;

                if (0 > Vector3.Dot(oldVelocityNormalized, m_Tr.right))
                {
                    float fAngle = -Math.AngleOnXZPlane(oldVelocityNormalized, m_Tr.forward);

                    float plusAngle = fAngle - ChangeDriftAngle;

                    m_Tr.Rotate(Vector3.up, plusAngle);
                }
                else
                {
                    float fAngle = Math.AngleOnXZPlane(oldVelocityNormalized, m_Tr.forward);

                    float plusAngle = fAngle - ChangeDriftAngle;

                    m_Tr.Rotate(Vector3.up, plusAngle);
                }
            }
            else
            {
                // Recovery turns at a fixed 4 × deltaTime × speed factor. It returns to step 0
                // once the heading is within 5° of the saved velocity.
                if (steerAngle < 0f)
                {
                    m_Tr.Rotate(Vector3.up, -fRotSpeed2 * Time.deltaTime * fSpeed);
                }
                else if (steerAngle > 0f)
                {
                    m_Tr.Rotate(Vector3.up, fRotSpeed2 * Time.deltaTime * fSpeed);
                }

                float fAngle = Math.AngleOnXZPlane(oldVelocityNormalized, m_Tr.forward);
                if (fAngle < 5.0f)
                {
                    DriftStep = 0;
                    DriftDistance = 0f;
                    CurrentDriftRot = 0f;
                    AddReverseAngle = 0f;
                }
            }

            // Saved for SteerHelper's yaw-change test on the next normal step.
            oldRotation = m_Tr.eulerAngles.y;
        }

        /// <summary>
        /// Normal grounded steering. It rotates the velocity by the yaw change since the last step,
        /// then blends its direction toward last step's by groundVelocityRate. Current speed is
        /// kept, except during a drift-exit window, where the previous step's speed is reapplied.
        /// </summary>
        private void SteerHelper()
        {
            if (DistanceToGround != 0)
            {
                return;
            }

            // finally, apply some extra steer angle to the velocity vector, so the car will seem like it's going where it's pointing
            if (Mathf.Abs(oldRotation - m_Tr.eulerAngles.y) < 10f)
            {
                float dFactor = m_Tr.eulerAngles.y - oldRotation;

                Quaternion velRotation = Quaternion.AngleAxis(dFactor, Vector3.up);
                rigidbody.velocity = velRotation * rigidbody.velocity;
            }

            // During the exit window the previous step's speed is forced back each step, which
            // carries drift speed out of the drift until the window passes.
            if (0 < EndDriftBoosterTime)
            {
                if (EndDriftBoosterTime < Time.time)
                {
                    EndDriftBoosterTime = 0;
                }

                //Round-Slippage Problem part 1
                float magVelocity = oldVelocityMagnitude;
                Vector3 vel = Vector3.Lerp(rigidbody.velocity.normalized, oldVelocityNormalized,
                                            groundVelocityRate).normalized;

                rigidbody.velocity = magVelocity * vel;
            }
            else
            {
                //Round-Slippage Problem part 1
                float magVelocity = rigidbody.velocity.magnitude;
                Vector3 vel = Vector3.Lerp(rigidbody.velocity.normalized, oldVelocityNormalized,
                                            groundVelocityRate).normalized;

                rigidbody.velocity = magVelocity * vel;
            }

            if (0.0f < relativeVelocityTime)
            {
                if (relativeVelocityTime < Time.time)
                {
                    relativeVelocityTime = 0.0f;
                    relativeVelocity = Constants.Vec3.Zero;
                }
                rigidbody.velocity += relativeVelocity;
            }

            // Saves speed, direction and yaw for the next step's drift start, exit window and
            // yaw-change test.
            oldVelocityMagnitude = rigidbody.velocity.magnitude;
            oldVelocityNormalized = rigidbody.velocity.normalized;
            oldRotation = m_Tr.eulerAngles.y;
        }

        /// <summary>
        /// True if any wheel is already playing skid audio, so a second wheel does not start its
        /// own.
        /// </summary>
        private bool AnySkidSoundPlaying()
        {
            for (int i = 0; i < MAX_WHEEL_COUNT; ++i)
            {
                if (wheelEffects[i] == null)
                {
                    continue;
                }

                if (wheelEffects[i].IsPlayingAudio)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Revs is speed divided by the velocity cap. It drives volume from 0 up to 0.15 at the cap
        /// and extrapolates beyond; Revs 0.5 gives 0.075. Pitch is fixed at lowPitchMin ×
        /// pitchMultiplier × highPitchMultiplier, which is 0.125 with the defaults.
        /// </summary>
        private void CarSound()
        {
            // pitch up with revs
            Revs = RigidbodyVelocityMagnitude / maxVelocityMagnitude_;

            float pitch = lowPitchMin;
            float volume = UnclampedLerp(0.0f, 0.15f, Revs);

            if (asPetrol)
            {
                asPetrol.pitch = pitch * pitchMultiplier * highPitchMultiplier;
                asPetrol.volume = SoundMgr.Instance.SetVolume(volume);
            }
        }

        //과거 코드 유지를 위해
        public void OnTriggerEventRaceItem(Collider other)
        {
            if (other == null)
            {
                return;
            }

            //TrackItem
            ItemBoxZone _TrackItemScript = other.GetComponent<ItemBoxZone>();
            if (_TrackItemScript != null)
            {
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY)
                {
                    if (ControlType == Control.LocalPlayer)
                    {
                        if (_TrackItemScript.CurrentState == ItemBoxZone.State.BoosterZone)
                        {
                            MultiMgr.Instance.SendRaceItemGet(m_Tr.position, m_Tr.rotation.eulerAngles, _TrackItemScript.ItemPos_, (int)_TrackItemScript.CurrentState);
                        }
                        else if (itemController != null && itemController.IsHaveItem() == false)
                        {
                            MultiMgr.Instance.SendRaceItemGet(m_Tr.position, m_Tr.rotation.eulerAngles, _TrackItemScript.ItemPos_, (int)_TrackItemScript.CurrentState);
                        }
                    }
                }
                else
                {
                    if (_TrackItemScript.Type_ == ItemBoxZone.eTYPE.RaceItem)
                    {
                        if (_TrackItemScript.CurrentState == ItemBoxZone.State.BoosterZone)
                        {
                            if (torqueController != null)
                            {
                                torqueController.Update(
                                    TorqueController.FactorType.BoosterZone,
                                    _TrackItemScript.BoosterDurationTime_,
                                    _TrackItemScript.BoosterDecelationTime_,
                                    _TrackItemScript.BoosterTorqueRate_);
                            }
                        }
                        else if (itemController != null && itemController.IsHaveItem() == false && RaceInfo != null)
                        {
                            MyData.Data.RV3_ItemProbTable v_Table = _TrackItemScript.GetTable(RaceInfo.Ranking);
                            StartCoroutine("SetItem", v_Table);
                            _TrackItemScript.ChangeState(ItemBoxZone.State.BoosterZone);
                            if (GameManager.Instance.RaceManager.EffectManager != null)
                            {
                                GameManager.Instance.RaceManager.EffectManager.Play(EffectType.RaceItemBoxOpen, Vector3.zero, Quaternion.identity, m_Tr);
                            }
                        }
                    }
                    else if (_TrackItemScript.Type_ == ItemBoxZone.eTYPE.RewardBox)
                    {
                        if (ControlType == Control.LocalPlayer && RaceInfo != null && _TrackItemScript.CurrentState != ItemBoxZone.State.BoosterZone)
                        {
                            RaceInfo.RaceRewardBoxCount++;
                            UISystem.uStage.UI.SetRewardBoxCount(RaceInfo.RaceRewardBoxCount);
                            _TrackItemScript.ChangeState(ItemBoxZone.State.BoosterZone);
                            if (GameManager.Instance.RaceManager.EffectManager != null)
                            {
                                GameManager.Instance.RaceManager.EffectManager.Play(EffectType.RewardItemBoxOpen, Vector3.zero, Quaternion.identity, m_Tr);
                            }
                        }
                    }
                    else if (_TrackItemScript.Type_ == ItemBoxZone.eTYPE.BoosterOnly)
                    {
                        if (_TrackItemScript.CurrentState == ItemBoxZone.State.BoosterZone)
                        {
                            if (torqueController != null)
                            {
                                torqueController.Update(
                                    TorqueController.FactorType.BoosterZone,
                                    _TrackItemScript.BoosterDurationTime_,
                                    _TrackItemScript.BoosterDecelationTime_,
                                    _TrackItemScript.BoosterTorqueRate_);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Track contact marks the body as grounded. Car contact keeps pushing relativeVelocityTime
        /// 0.1 s ahead, so the last push stays active.
        /// </summary>
        private void OnCollisionStay(Collision collision)
        {
            if (collision.gameObject.layer == Constants.Layer.Track)
            {
                IsBodyAttachGround = true;
            }
            else
            {
                if (collision.gameObject.layer == Constants.Layer.CarBody)
                {
                    relativeVelocityTime = Time.time + 0.1f;
                }
            }
        }

        private void OnCollisionExit(Collision collision)
        {
            if (collision.gameObject.layer == Constants.Layer.Track)
            {
                IsBodyAttachGround = false;
            }
        }

        /// <summary>
        /// Handles non-track collisions. Hitting a wall ends a drift without the exit boost. Above
        /// CrashHardRelative the hard sound and sparks play; above CrashSoftRelative a scaled soft
        /// sound plays, at most once per 0.3 s. Both notify nitro and arm the crash flip check, and
        /// every non-track hit then goes to SetCrashCar.
        /// </summary>
        private void OnCollisionEnter(Collision collision)
        {
            if (IsDrift != 0 && collision.gameObject.layer == Constants.Layer.Wall) { EndDrift(false); }

            if (collision.gameObject.layer != Constants.Layer.Track)
            {
                float fRelativeVelocityMagnitude = collision.relativeVelocity.magnitude;
                if (fRelativeVelocityMagnitude > CrashHardRelative)
                {
                    if (CrashSoundTime < Time.time)
                    {
                        SoundMgr.Instance.PlayOnce(gameObject, SoundMgr.eCarSound.crashhard, CRASHSOUND_DELAY_TIME, AudioRolloffMode.Linear);
                        CrashSoundTime = Time.time + CRASHSOUND_DELAY_TIME;

                        if (GameManager.Instance.RaceManager.EffectManager != null)
                        {
                            GameManager.Instance.RaceManager.EffectManager.Play(EffectType.SparkExplosion, Vector3.up, Quaternion.identity, m_Tr);
                        }
                    }

                    Nitro.OnCollision();

                    if (CrashFlipCheckTime.Equals(0.0f))
                    {
                        CrashFlipCheckTime = Time.time + AICarCrashStopFlipTime;
                    }
                }
                else if (fRelativeVelocityMagnitude > CrashSoftRelative)
                {
                    if (CrashSoundTime < Time.time)
                    {
                        float fVolume = Mathf.InverseLerp(CrashSoftRelative, CrashHardRelative, fRelativeVelocityMagnitude);
                        SoundMgr.Instance.PlayOnce(gameObject, SoundMgr.eCarSound.crashsoft, fVolume, AudioRolloffMode.Linear);
                        CrashSoundTime = Time.time + CRASHSOUND_DELAY_TIME;
                    }

                    if(CrashFlipCheckTime.Equals(0.0f))
                    {
                        CrashFlipCheckTime = Time.time + AICarCrashStopFlipTime;
                    }
                    Nitro.OnCollision();
                }
                SetCrashCar(collision);
            }
        }

        /// <summary>
        /// For car-to-car hits, stores a push taken from the relative velocity for 0.1 s. It is
        /// scaled by a quarter below 90° to the car's own velocity, by an eighth up to 180°, and
        /// doubled if the other car boosts. A push with a squared length under 2 becomes unit
        /// length. Monster bodies are halved, and the push is capped at 5 using the length before
        /// that halving. For example, 20 at 45° gives 5, and 24 gives 6, which is capped to 5.
        /// </summary>
        private void SetCrashCar(Collision collision)
        {
            if (collision.gameObject.layer == Constants.Layer.CarBody)
            {
                relativeVelocity = collision.relativeVelocity;
                relativeVelocityTime = Time.time + 0.1f;

                float fAngle = Math.AngleOnXZPlane(rigidbody.velocity, relativeVelocity);

                float fBoosterRatio = 1.0f;
                CarController pTempCar = collision.gameObject.GetComponent<CarController>();
                if (pTempCar != null &&
                    pTempCar.IsBooster == true)
                {
                    fBoosterRatio = 2.0f;
                }

                if (fAngle < 90f)
                {
                    relativeVelocity = relativeVelocity * 0.25f * fBoosterRatio;
                }
                else if (fAngle < 180f)
                {
                    relativeVelocity = relativeVelocity * 0.125f * fBoosterRatio;
                }
                else
                {
                    relativeVelocity = relativeVelocity * 0.5f * fBoosterRatio;
                }

                float fSqrMagnitude = relativeVelocity.sqrMagnitude;
                if (2.0f > fSqrMagnitude)
                {
                    relativeVelocity = relativeVelocity.normalized;
                }

                if (BodyType == MyData.Data.eBodyType.Monster)
                {
                    relativeVelocity = relativeVelocity * 0.5f;
                }

                if (25f < fSqrMagnitude)
                {
                    relativeVelocity = relativeVelocity.normalized * 5f;
                }
            }
        }

        /// <summary>
        /// Registers the car that owns the touched collider with nitro's near-miss tracking.
        /// Colliders with no CarController above them are ignored.
        /// </summary>
        public void StartNitroNearMiss(Collider other)
        {
            CarController bodyCar = other.GetComponentInParent<CarController>();

            if (bodyCar != null)
            {
                Nitro.AddNearMissState(bodyCar);
            }
        }

        /// <summary>
        /// Ends near-miss tracking for the owning car, if there is one.
        /// </summary>
        public void EndNitroNearMiss(Collider other)
        {
            CarController bodyCar = other.GetComponentInParent<CarController>();

            if (bodyCar != null)
            {
                Nitro.EndNearMissState(bodyCar);
            }
        }

        /// <summary>
        /// Passes a perfect-race zone's group range to nitro, and ignores colliders that are not
        /// such a zone.
        /// </summary>
        public void NitroPerfectRace(Collider other)
        {
            NitroPerfectRaceZone _NitroPerfectRaceT = other.GetComponent<NitroPerfectRaceZone>();
            if (_NitroPerfectRaceT == null)
            {
                return;
            }

            Nitro.UpdatePerfectRaceEvent(_NitroPerfectRaceT.EndGroupIndex, _NitroPerfectRaceT.StartGroupIndex);
        }

        /// <summary>
        /// Coroutine that grants a box item. The local player gets a sound and an icon animation.
        /// After 1 s, if the slot is still empty, it gets an item (the recorded one during
        /// playback, otherwise a random one from the table) and the UI button is updated. Other
        /// cars get a random item after 0.1 s, but only when a replay set exists and is not
        /// playing.
        /// </summary>
        IEnumerator SetItem(MyData.Data.RV3_ItemProbTable v_Table)
        {
            if (ControlType == Control.LocalPlayer)
            {
                SoundMgr.Instance.PlayOnce(null, SoundMgr.eItemSound.GetItem, AudioRolloffMode.Linear);
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.PlayRaceItemIconAni();
                }
                yield return new WaitForSeconds(1);
                {
                    if (itemController.IsHaveItem() == false)
                    {
                        if (replaySet_ != null && replaySet_.IsPlaying_)
                        {
                            Revolt3.Race.Item.Base.TYPE l_Type = replaySet_.itemGetRec_[replayCount_.item_].itemType_;
                            itemController.SetItem(l_Type);
                        }
                        else
                        {
                            itemController.SetRandomItem(v_Table);
                        }
                    }
                    if (itemController.IsHaveItem() == true)
                    {
                        if (UISystem.uStage.UI != null)
                        {
                            UISystem.uStage.UI.SetRaceItemButtonState(itemController.ItemType);
                        }
                    }
                }
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                if (itemController.IsHaveItem() == false)
                {
                    if (replaySet_ != null && replaySet_.IsPlaying_ == false)
                    {
                        itemController.SetRandomItem(v_Table);
                    }
                }
            }
        }

        /// <summary>
        /// Items that need a target. RaceItemEvent does not record these with the untargeted slot
        /// -1.
        /// </summary>
        private bool TargetItemCheck(Revolt3.Race.Item.Base.TYPE _type)
        {
            switch (_type)
            {
                case Revolt3.Race.Item.Base.TYPE.FireWork:
                case Revolt3.Race.Item.Base.TYPE.WaterBomb:
                case Revolt3.Race.Item.Base.TYPE.PowerRocket:
                case Revolt3.Race.Item.Base.TYPE.IceBullet:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Uses the held item. Outside replay mode it records an untargeted use. The local player
        /// in multiplayer sends the use to the server; in every other case the item is used
        /// immediately.
        /// </summary>
        public void RaceItemEvent()
        {
            if (itemController.IsHaveItem() == true)
            {
                if (ReplayMgr.Ins.IsReplayMode_ == false && TargetItemCheck(itemController.ItemType) == false)
                {
                    SetReplayItemEvent(-1);
                }
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && ControlType == Control.LocalPlayer)
                {
                    //결과전송
                    MultiMgr.Instance.SendRaceItemUse(m_Tr.position, m_Tr.rotation.eulerAngles,
                       (int)itemController.ItemType, RaceItemLevel[(int)itemController.ItemType], itemController.GetTarget());
                }
                else
                {
                    RaceItemUse();
                }
            }
        }

        /// <summary>
        /// Uses the item and, for the local player, clears the item button once the slot is empty.
        /// </summary>
        public void RaceItemUse()
        {
            itemController.Use();

            if (ControlType == Control.LocalPlayer &&
                itemController.IsHaveItem() == false)
            {
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.SetRaceItemButtonState(Revolt3.Race.Item.Base.TYPE.None);
                }
            }
        }

        /// <summary>
        /// If nitro fires, sends it in multiplayer, records it and raises MaxSpeed by nitro's extra
        /// top speed. For the local player it also switches the camera to nitro view.
        /// </summary>
        public void NitroItemEvent()
        {
            if (Nitro.Use())
            {
                if (GameManager.Instance.CurrentGameMode == eGameMode.MULTIPLAY && ControlType == Control.LocalPlayer)
                {
                    MultiMgr.Instance.SendItemUseNitro(m_Tr.position, m_Tr.rotation.eulerAngles, Nitro.CurrentCapacity);
                }
                SetReplayNitroEvent();

                MaxSpeed = baseTopSpeed_ + Nitro.AddTopSpeed;
                
                if (ControlType.Equals(Control.LocalPlayer))
                {
                    CameraManager.Instance.SetUseNitro(true);
                }
            }
        }

        /// <summary>
        /// Shows or hides body, frame, wheels and shadow, skipping any part that is missing.
        /// </summary>
        public void SetVisibleBody(bool v_Visible)
        {
            if (ModelBody != null)
            {
                ModelBody.SetSetActive(v_Visible);
            }
            if (ModelFrame != null)
            {
                ModelFrame.SetSetActive(v_Visible);
            }
            if (ModelWheels != null)
            {
                ModelWheels.gameObject.SetActive(v_Visible);
            }
            if (carShadow != null)
            {
                carShadow.gameObject.SetActive(v_Visible);
            }
        }

        /// <summary>
        /// Runs only if the item camera preference is on, which is the default. When the local
        /// player's item hits another car more than 40 units away, it points the item camera at
        /// that car.
        /// </summary>
        public void ShowItemEffect(CarController _owner)
        {
            if (PlayerPrefs.GetInt(Constants.PlayerPrefs.RaceItemCamera, 1) < 1)
            {
                return;
            }

            if (_owner.ControlType == Control.LocalPlayer &&
                ControlType != Control.LocalPlayer)
            {
                float fDistance = Vector3.Distance(_owner.Position, Position);
                if (fDistance > 40.0f)
                {
                    UISystem.uStage.UI.SetItemEffectTarget(m_Tr);

                    UISystem.uStage.UI.SetActiveItemEffectCam(true);
                }
            }
        }

        public void SetMove(bool v_IsMove)
        {
            stateFlags.SetFlag(((int)State.Movable), v_IsMove);
        }

        public void AddForce(Vector3 v_Vel)
        {
            rigidbody.AddForce(v_Vel);
        }

        private void AddForceAtPosition(Vector3 v_Vel, Vector3 v_Pos)
        {
            rigidbody.AddForceAtPosition(v_Vel, v_Pos);
        }

        /// <summary>
        /// Zeroes motor torque at once and blocks input until the later of the current and the new
        /// crash end.
        /// </summary>
        public void SetCrash(float v_Time)
        {
            stateFlags.Set(((int)State.Crash));
            wheelColliders[1].motorTorque =
            wheelColliders[0].motorTorque =
            wheelColliders[3].motorTorque =
            wheelColliders[2].motorTorque = 0;

            float endTime = Time.time + v_Time;
            if (CrashEndTime < endTime)
            {
                CrashEndTime = endTime;
            }
        }

        /// <summary>
        /// Blocks input for v_Time seconds, keeping any later existing end, shows the slow effect
        /// and records the stop when asked. Live calls are ignored during playback; replay passes
        /// _replay to get through.
        /// </summary>
        public void StopMove(float v_Time, bool _record, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay)
            {
                return;
            }

            if (ReplayMgr.Ins.Recording_ && replaySet_ != null && _record)
            {
                replaySet_.stopMoveRec_.Add(new CarEventRecorder_StopMove(v_Time));
            }

            stateFlags.Reset(((int)State.Movable));
            float endTime = Time.time + v_Time;
            if (StopEndTime < endTime)
            {
                StopEndTime = endTime;
            }
            carEffects_.StartSlow();
        }

        /// <summary>
        /// Item hit. It records the call, stops the car for v_StopTime and, if v_SlowTime is
        /// positive, scales torque by v_SlowRate for the stop plus slow time. For example, a 1 s
        /// stop and a 2 s slow set a 3 s slow starting now.
        /// </summary>
        public void SetMoveState(TorqueController.FactorType _type, float v_StopTime, float v_SlowTime, float v_SlowRate, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay)
            {
                return;
            }

            if (ReplayMgr.Ins.Recording_ && replaySet_ != null)
            {
                replaySet_.moveStateRec_.Add(new CarEventRecorder_SetMoveState((int)_type, v_StopTime, v_SlowTime, v_SlowRate));
            }
            StopMove(v_StopTime, false, _replay);
            if (v_SlowTime > 0)
            {
                torqueController.Update(_type, (v_StopTime + v_SlowTime), v_SlowRate);
                IsVisibleSlowEffect = true;
            }
            carEffects_.StartSlow();
        }

        /// <summary>
        /// Applies an explosion after halving velocity. The first hit in a window weakens power for
        /// airborne cars: upward is lowered by the height (minimum 1) and power is scaled by upward
        /// × 0.2, capped at 0.8. For example, upward 3 at height 1 gives 2 and 40 % power. Hits
        /// within the window get 20 % power and upward 1.
        /// </summary>
        public void Explosion(float power, Vector3 pos, float radius, float upward, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay)
            {
                return;
            }

            if (ReplayMgr.Ins.Recording_ && replaySet_ != null)
            {
                replaySet_.explosionRec_.Add(new CarEventRecorder_Explosion(power, pos, radius, upward));
            }


            float time = Time.time;
            if (time > ExplosionEndTime)
            {
                ExplosionEndTime = time + 0.5f;
                if (DistanceToGround > 0)
                {
                    upward -= DistanceToGround;
                    if (upward < 1f)
                    {
                        upward = 1f;
                    }

                    float factor = upward * 0.2f;

                    if (factor > 0.8f)
                    {
                        factor = 0.8f;
                    }

                    power *= factor;
                }
            }
            else
            {
                ExplosionEndTime = ExplosionEndTime + 0.2f;
                upward = 1;
                power *= 0.2f;
            }
            if ((ControlType == Control.LocalPlayer) && (UISystem.uStage.UI != null))
            {
                UISystem.uStage.UI.DisplayWarningMarker(false);
            }
            rigidbody.velocity = rigidbody.velocity * 0.5f;
            
            // The upwards modifier raises the apparent explosion point, which adds lift to the
            // push.
            rigidbody.AddExplosionForce(power, pos, radius, upward);
        }

        public void UpdateTorque(TorqueController.TorqueType type, BoosterItem item)
        {
            torqueController.Update(type, item);
        }

        public void UpdateTorque(TorqueController.TorqueType type, float duration, float rate)
        {
            torqueController.Update(type, duration, rate);
        }

        public void UseElectroPulse(Revolt3.Race.Item.ElectroPulse.TableData _data)
        {
            Event_ElectroPulse.Use(_data);
        }

        public void Event_PlayFire1()
        {
            rigidbody.AddRelativeForce(Vector3.up * 100.0f);
        }

        public void StopFire1()
        {
            ModelBody.PlayFire1(false);
        }

        public void UseShieldItem(Revolt3.Race.Item.Shield.TableData _data)
        {
            Event_Shield.Use(_data);
        }

        /// <summary>
        /// Turning the shield on stops the car. Turning it off launches it forward at speed 30.
        /// Friction is reapplied in both cases.
        /// </summary>
        public void SetSuperBoosterShield(bool v_Is)
        {
            IsSuperBoosterShield = v_Is;
            if (IsSuperBoosterShield)
            {
                rigidbody.velocity = Constants.Vec3.Zero;
            }
            else
            {
                rigidbody.velocity = m_Tr.forward * 30.0f;
            }
            SetWheelFriction();
        }

        public void UseSuperBooster(Revolt3.Race.Item.SuperBooster.TableData _data)
        {
            ModelBody.PlayFire2(true);
        }

        public void Event_PlayFire2()
        {
        }

        public void StopFire2()
        {
            ModelBody.PlayFire2(false);
        }

        /// <summary>
        /// Butter slide. If the car is already sliding, only the end time is extended. Otherwise it
        /// saves angular drag, applies the new drag and sets Sliding, which makes CheckDrift start
        /// a drift on the next step. Effects restart on all wheels on every call.
        /// </summary>
        public void Slide(float effectDuration, float angularDrag)
        {
            if (stateFlags.IsSet((int)State.Sliding) == true)
            {
                slidingEndTime = Time.time + effectDuration;
            }
            else
            {
                // store the original angular drag
                originalAngularDrag = rigidbody.angularDrag;
                // apply new angular drag
                rigidbody.angularDrag = angularDrag;

                stateFlags.SetFlag(((int)State.Sliding), true);
                slidingEndTime = Time.time + effectDuration;
            }

            for (int i = 0; i < MAX_WHEEL_COUNT; i++)
            {
                wheelEffects[i].StartSlidingByButter();
            }
        }

        /// <summary>
        /// Records the freeze, sets the Freeze flag, stops movement for the same time without
        /// recording that separately, and sets the time at which Update clears the flag.
        /// </summary>
        public void Freeze(float freezeTime, bool _replay = false)
        {
            if (replaySet_.IsPlaying_ && !_replay)
            {
                return;
            }

            if (ReplayMgr.Ins.Recording_ && replaySet_ != null)
            {
                replaySet_.freezeRec_.Add(new CarEventRecorder_Freeze(freezeTime));
            }

            stateFlags.Set(((int)State.Freeze));
            StopMove(freezeTime, false);
            freezingEndTime = Time.time + freezeTime;
        }

        /// <summary>
        /// Server-confirmed box pickup. Type 1 grants a booster. Otherwise, an empty-slotted car
        /// turns the box into a booster zone, and the local player also receives a random item
        /// chosen by ranking.
        /// </summary>
        public void GetItemBoxInMulti(ItemBoxZone _TrackItemScript, int _Type)
        {
            if (_Type == 1)
            {
                torqueController.Update(
                   TorqueController.FactorType.BoosterZone,
                   _TrackItemScript.BoosterDurationTime_,
                   _TrackItemScript.BoosterDecelationTime_,
                   _TrackItemScript.BoosterTorqueRate_);
            }
            else
            {
                if (itemController.IsHaveItem() == false)
                {
                    if (ControlType == Control.LocalPlayer)
                    {
                        MyData.Data.RV3_ItemProbTable v_Table = _TrackItemScript.GetTable(RaceInfo.Ranking);
                        StartCoroutine("SetItem", v_Table);
                    }
                    _TrackItemScript.ChangeState(ItemBoxZone.State.BoosterZone);
                }
            }
        }

        /// <summary>
        /// Applies an item use received from the network and triggers it at once.
        /// </summary>
        public void SetRaceItemInMulti(GameObject _Target, Revolt3.Race.Item.Base.TYPE _ItemType, int _ItemLevel)
        {
            itemController.SetItemInMulti(_Target, _ItemType, _ItemLevel);
            RaceItemUse();
        }

        /// <summary>
        /// For cars driven by network data. It mirrors the remote drift flag (starting a drift only
        /// sets its direction), advances nitro and refreshes the booster flag. It then runs
        /// traction and ground handling without going through Move.
        /// </summary>
        public void MoveEffectInMulti(float _Steering, bool _Drift, float _DeltaTime)
        {
            if (_Drift == false)
            {
                if (IsDrift != 0)
                {
                    EndDrift(false);
                }
            }
            else
            {
                if (IsDrift == 0)
                {
                    if (_Steering < 0)
                    {
                        IsDrift = -1;
                    }
                    else
                    {
                        IsDrift = 1;
                    }
                }
            }
            Nitro.UpdateNitroUse(_DeltaTime);
            float fNitroTorque = 0;
            CheckBooster(out fNitroTorque);
            TractionControl(_Steering);
            PlayServoSound(_Steering);
        }

        /// <summary>
        /// Jump request: whether one is pending, its impulse strength and the angle that sets its
        /// vertical component.
        /// </summary>
        public struct CAR_JUMP
        {
            public bool IsJump;
            public float Power;
            public float Angle;

            public void Init()
            {
                IsJump = false;
                Power = 0.0f;
                Angle = 0.0f;
            }
        }

        private void InitJumpInfo()
        {
            m_JumpInfo.Init();
        }

        /// <summary>
        /// Queues a jump with power and angle. Passing false clears any queued jump.
        /// </summary>
        public void SetJumpInfo(bool isUse = false, float fPower = 0.0f, float fAngle = 0.0f)
        {
            if (isUse)
            {
                m_JumpInfo.IsJump = isUse;
                m_JumpInfo.Power = fPower;
                m_JumpInfo.Angle = fAngle;
            }
            else
            {
                InitJumpInfo();
            }
        }

        /// <summary>
        /// Fires a queued jump once, as an impulse along the world direction (0, 2 × Angle, 90)
        /// normalised. For example, angle 45 gives a 45° climb toward world +z.
        /// </summary>
        private void CheckJump()
        {
            if (!m_JumpInfo.IsJump)
            {
                return;
            }
            Vector3 vForce;
            vForce = new Vector3(0.0f, ((float)m_JumpInfo.Angle) * 2, 90.0f);

            vForce.Normalize();
            rigidbody.AddForce(vForce * m_JumpInfo.Power, ForceMode.Impulse);
            Debug.Log("Jump (Power=" + m_JumpInfo.Power +")");
            InitJumpInfo();
        }
    }
}
