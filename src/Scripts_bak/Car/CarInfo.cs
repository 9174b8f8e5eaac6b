/*
 * Holds one car's driving setup as a Unity component: wheel colliders, torque, steering, drift
 * settings, nitro and the start booster. Assigning CarDataTable looks up the base tables by the
 * joint table's IDs and takes the step and upgrade tables from the data. It then runs
 * ResetUpgrade, which writes combined values into fields, the wheel colliders and the Rigidbody in
 * the order body, frame, operation, control, tire. Most values are (base + step) multiplied by an
 * upgrade multiplier. Listeners on OnChangeCarDataTable are told after every assignment, including
 * null, and the nitro skill is created on first access.
 */
using UnityEngine;
using Revolt3.Race.Item;
using Revolt3.Race.Skill;
using static Revolt3.User.Data;


namespace Revolt3.Car
{
    public class CarInfo : MonoBehaviour
    {
        //===============================================================
        #region Variables

        public delegate void ChangeCarDataTable(CarInfo v_CarInfo);
        public enum Control { LocalPlayer, Player, AI };

        /// <summary>
        /// Serialized, but replaced by the joint table's ID when a data table is assigned and set
        /// to 0 when null is assigned.
        /// </summary>
        [SerializeField]
        int carTableID = 0;

        /// <summary>
        /// The tire code reads indexes 0 and 2 directly and writes to all four, so this array needs
        /// at least four colliders. Indexes 0 and 1 share one pair of friction curves, and 2 and 3
        /// share another.
        /// </summary>
        [SerializeField]
        protected UnityEngine.WheelCollider[] wheelColliders = new WheelCollider[4];
        [SerializeField]
        protected float fullTorqueOverAllWheels = 2000f;
        protected float groundFullTorqueRate = 1f;

        [SerializeField]
        protected float maximumSteerAngle = 25f;

        protected float groundSteerAngle = 0;
        protected float d_groundSteerAngle = 0;
        [SerializeField]
        protected DriveType carDriveType;
       
        [SerializeField]
        protected float reverseTorque = 150f;

        [SerializeField]
        protected float downForce = 100f;

        [SerializeField]
        protected float baseTopSpeed_ = 200f;

        protected float groundVelocityRate;
        protected float d_groundVelocityRate;
        [SerializeField]
        protected DriftInfo driftInfo = new DriftInfo();

        

        protected Vector3 prevPos;

        protected Vector3 oldVelocityNormalized = Vector3.zero;
        protected float prevSteering;
        protected float ChangeDriftAngle;
        protected float WellEscapeAngle = 15.0f;

        public DescInfo DescInfo_ = null;
        protected float oldVelocityMagnitude = 0.0f;

        protected float EndDriftBoosterTime;
        protected float CurrentDriftRot = 0.0f;

        protected float AddReverseAngle = 0.0f;
        #endregion Variables
        //===============================================================
        #region Variables for GetValue in AI
        protected float DriftDistance = 0.0f;
        protected int DriftStep = 0;
        protected float EndDriftTime;
        protected float oldRotation = 0.0f;

        /// <summary>
        /// MaximumSteerAngle treats 0 as not drifting and any other value as drifting.
        /// </summary>
        public int IsDrift { get; set; }

        #endregion Variables for GetValue in AI

        /// <summary>
        /// ResetOperationReinforceTable sets its torque from the tables, and SetStartBooster
        /// overwrites DurationTime from the start timing.
        /// </summary>
        [SerializeField]
        protected BoosterItem startBooster = new BoosterItem(Revolt3.Race.Item.Base.TYPE.Booster, 0);

        /// <summary>
        /// Turns the timing recorded by the stage UI into a result code through Constants, then
        /// applies it with the overload below.
        /// </summary>
        public bool SetStartBooster()
        {
            float m_Value  = Constants.GetStartBoosterResult(UISystem.uStage.UI.StartBoosterTiming);
            return SetStartBooster( m_Value );
        }


        /// <summary>
        /// Uses exact float equality: 0 selects the excellent duration and 1 the good one. Any
        /// other value, such as 0.5, returns false and leaves DurationTime untouched.
        /// </summary>
        public bool SetStartBooster(float _timing)
        {
            if(_timing == 0.0f) {
                startBooster.DurationTime = GameManager.Instance.ExcellentStartBoosterTime;
                return true;
            }
            else if(_timing == 1.0f)
            {
                startBooster.DurationTime = GameManager.Instance.GoodStartBoosterTime;
                return true;
            }
            return false;
        }

        private NitroSkill nitro_ = null;

        /// <summary>
        /// On first read this calls NewNitroSkill, so reading Nitro also applies the nitro table
        /// values.
        /// </summary>
        public NitroSkill Nitro { get { if(nitro_ == null) NewNitroSkill(); return nitro_; } protected set { nitro_ = value; } }

        protected float maxVelocityMagnitude_ = 0.0f;

        private float maxSpeed_ = 0.0f;
        /// <summary>
        /// The setter keeps maxVelocityMagnitude_ in step by dividing by the speed factor; for
        /// example, 200 with a factor of 2 gives 100.
        /// </summary>
        public float MaxSpeed { get { return maxSpeed_; } protected set { maxSpeed_ = value; maxVelocityMagnitude_ = maxSpeed_ / Constants.GetSpeedFactor(); } }
        public Control ControlType { get; protected set; }



        protected UnityEngine.WheelFrictionCurve originalSideCurveB;
        protected UnityEngine.WheelFrictionCurve originalForwardCurveB;
        protected UnityEngine.WheelFrictionCurve originalSideCurveF;
        protected UnityEngine.WheelFrictionCurve originalForwardCurveF;
        #region Properties
        private UnityEngine.Rigidbody _rigidbody;

        /// <summary>
        /// Cached after the first successful GetComponent. If there is no Rigidbody the cache stays
        /// null, so every read searches again and returns null.
        /// </summary>
        public Rigidbody rigidbody
        {
            get
            {
                if (_rigidbody == null)
                {
                    _rigidbody = GetComponent<Rigidbody>();
                }
                return _rigidbody;
            }

        }

        //===============================================================
        protected string WheelPrefabName
        {
            // Until a non-null CarDataTable is assigned, this and the next two names return an
            // empty string instead of throwing.
            get
            {
                if (_bodyTable == null)
                    return string.Empty;
                return _bodyTable.WheelPrefab;
            }
        }
        protected string TireMaterialName
        {
            get
            {
                if (_tireStepTable == null)
                    return string.Empty;
                return _tireStepTable.TirePrefab;
            }
        }
        protected string BoosterPrefabName
        {
            get
            {
                if (_bodyTable == null)
                    return string.Empty;
                return _bodyTable.BoosterPrefab;
            }
        }

        /// <summary>
        /// Read from the upgrade table rather than the body table, and empty while no upgrade table
        /// is set.
        /// </summary>
        public string FramePrefabName
        {
            get
            {
                if (_upgrade == null)
                    return string.Empty;
                return _upgrade.FramePrefab;

            }
        }
        //===============================================================

        public int CarTableID { get { return carTableID; } }
        public int OperationPrefabID { get { return _operationStepTable.OPPrefabID; } }
        public int ControlPrefabID { get { return _controlStepTable.CONPrefabID; } }

        /// <summary>
        /// Adds the ground bonus when not drifting and the drift bonus otherwise. For example, 25
        /// plus a groundSteerAngle of 5 gives 30 while IsDrift is 0.
        /// </summary>
        public float MaximumSteerAngle { get { if (IsDrift == 0)return maximumSteerAngle + groundSteerAngle; else return maximumSteerAngle + d_groundSteerAngle; } }

        public float TotalRCPoint { get { return _CarDataTable.MajorStatWithReinforce.TotalScore; } }

        public int BodyDecalSlot { get { return _CarDataTable.BodyDecalSlot; } }
        /// <summary>
        /// Returns the paint entry stored at the current decal slot index.
        /// </summary>
        public int[] BodyPaintInfo { get { return _CarDataTable.paintInfo[BodyDecalSlot]; } }


        private CarTableData _CarDataTable = null;
        public CarTableData CarDataTable
        {
            // On null, only carTableID and the notification change, and it returns early.
            // Otherwise the base tables are fetched by the joint table's IDs, the step and upgrade
            // tables are copied, and ResetUpgrade runs before listeners are called, so listeners
            // see the applied values.
            set
            {
                _CarDataTable = value;

                if (_CarDataTable == null)
                {
                    carTableID = 0;
                    if (OnChangeCarDataTable != null)
                    {
                        OnChangeCarDataTable(this);
                    }
                    return;
                }
                _jointTable = _CarDataTable.JointTable;
                carTableID = _jointTable.ID;
                _operationTable = MyData.Data.DataManager.GetRV3_CarOperationTable(_jointTable.OperationID);
                _controlTable = MyData.Data.DataManager.GetRV3_CarControlTable(_jointTable.ControlID);
                _tireTable = MyData.Data.DataManager.GetRV3_CarTireTable(_jointTable.TireID);
                _bodyTable = MyData.Data.DataManager.GetRV3_CarBodyTable(_jointTable.BodyID);

                _operationStepTable = _CarDataTable.OperationStepData;
                _controlStepTable = _CarDataTable.ControlStepData;
                _tireStepTable = _CarDataTable.TireStepData;


                _upgrade = _CarDataTable.UpgradeTable;
                ResetUpgrade();

                if (OnChangeCarDataTable != null)
                {
                    OnChangeCarDataTable(this);
                }
            }
        }


        

        #endregion Properties
        /// <summary>
        /// Base tables, looked up from the data manager by the IDs in the joint table.
        /// </summary>
        MyData.Data.RV3_CarJointTable _jointTable;
        MyData.Data.RV3_CarOperationTable _operationTable;
        MyData.Data.RV3_CarControlTable _controlTable;
        MyData.Data.RV3_CarTireTable _tireTable;
        MyData.Data.RV3_CarBodyTable _bodyTable;

        /// <summary>
        /// Step tables, taken from the assigned car data and added to the matching base values.
        /// </summary>
        CarOperationStep _operationStepTable;
        CarControlStep _controlStepTable;
        CarTireStep _tireStepTable;

        /// <summary>
        /// Multipliers applied to most (base + step) sums.
        /// </summary>
        MyData.Data.RV3_CarUpgradeTable _upgrade;

        public ChangeCarDataTable OnChangeCarDataTable;





        /// <summary>
        /// Defaults to Onroad while no body table is loaded, so ResetFrameTable gives such a car
        /// the onroad mass.
        /// </summary>
        public MyData.Data.eBodyType BodyType
        {
            get
            {
                if (BodyTable == null)
                    return MyData.Data.eBodyType.Onroad;
                return BodyTable.BodyType;
            }
        }

        public MyData.Data.RV3_CarBodyTable BodyTable { get{return _bodyTable; } }
        #region functions

        /// <summary>
        /// downForce comes from the body table whether or not an upgrade table exists. This
        /// requires _bodyTable to be set.
        /// </summary>
        public void ResetBodyTable()
        {
            if (_upgrade == null)
                downForce = _bodyTable.DownForce;
            else
                downForce = _bodyTable.DownForce;
        }

        /// <summary>
        /// Any body type other than Buggy or Onroad gets MonsterMass. Nothing changes if there is
        /// no Rigidbody.
        /// </summary>
        public void ResetFrameTable()
        {
            if (rigidbody != null) 
            {
                if(BodyType == MyData.Data.eBodyType.Buggy)
                    rigidbody.mass   = Constants.GlobalWeight_REAL.BuggyMass;
                else if(BodyType == MyData.Data.eBodyType.Onroad)
                    rigidbody.mass   = Constants.GlobalWeight_REAL.OnroadMass;
                else
                    rigidbody.mass   = Constants.GlobalWeight_REAL.MonsterMass;
            }
        }

        /// <summary>
        /// Returns early, leaving the nitro values as they were, when any guarded table is missing.
        /// Each value is a sum of four entries times the upgrade multiplier; for example,
        /// capacities 100 + 10 + 20 + 5 = 135, times 1.2, give 162.
        /// </summary>
        public void SetNitroTable()
        {
            // Reading Nitro here creates the skill on the first call. NewNitroSkill assigns nitro_
            // before calling back into this method, so the inner call finds a non-null skill and
            // does not recurse further.
            if (Nitro == null || 
                _operationTable== null ||
                _tireTable == null || 
                _upgrade == null)
                return;

            Nitro.MaxCapacity   = (_operationTable.NitroCapacity    + _operationStepTable.NitroCapacity    + _tireTable.NitroCapacity  + _tireStepTable.NitroCapacity)* _upgrade.NitroCapacity;
            Nitro.AddTopSpeed   = (_operationTable. UINitro         + _operationStepTable. UINitro         + _tireTable.UINitro        + _tireStepTable.UINitro)       * _upgrade.UINitro;
            Nitro.AddTorque     = (_operationTable.NitroAddSpeed    + _operationStepTable.NitroAddSpeed    + _tireTable.NitroAddSpeed  + _tireStepTable.NitroAddSpeed) * _upgrade.NitroAddSpeed;
        }

        /// <summary>
        /// Called by each of the three reinforce methods, so these shared values are recomputed on
        /// every one of them.
        /// </summary>
        private void SetShareData()
        {
            if (_upgrade == null)
                return;
            // Divided by the speed factor, the same conversion MaxSpeed uses for
            // maxVelocityMagnitude_.
            LimitTouque.LimitSpeed  = (_operationTable.LimitSpeed + _operationStepTable.LimitSpeed + _controlStepTable.LimitSpeed + _tireStepTable.LimitSpeed)* _upgrade.LimitSpeed/Constants.GetSpeedFactor();
            // Sums only the three base tables, with no step entries or upgrade multiplier.
            LimitTouque.TouqueRate  =  _operationTable.TouqueRate + _controlTable.TouqueRate + _tireTable.TouqueRate;
            if (rigidbody != null)
            {
                rigidbody.angularDrag   = (_operationTable.AngularDrag + _operationStepTable.AngularDrag + _controlTable.AngularDrag + _controlStepTable.AngularDrag +
                _tireTable.AngularDrag + _tireStepTable.AngularDrag) * _upgrade.AngularDrag;
            }
            // Replaces the serialized default with 10 times the multiplier; for example, 1.5 gives
            // 15.
            reverseTorque           = 10f * _upgrade.ReverseTorque;

            maximumSteerAngle       =  (_operationTable.MaximumSteerAngle   + _operationStepTable.MaximumSteerAngle  +
                                        _controlTable.MaximumSteerAngle     + _controlStepTable.MaximumSteerAngle    +
                                        _tireTable.MaximumSteerAngle        + _tireStepTable.MaximumSteerAngle       )           * _upgrade.MaximumSteerAngle;
        }

        /// <summary>
        /// Nitro values first, then torque, top speed and start booster.
        /// </summary>
        public void ResetOperationTable()
        {
            SetNitroTable();
            ResetOperationReinforceTable();
        }
        /// <summary>
        /// Runs SetShareData first, then derives torque, top speed and booster torque.
        /// baseTopSpeed_ is the value OnFinishNitro restores into MaxSpeed.
        /// </summary>
        public void ResetOperationReinforceTable()
        {
            if (_upgrade == null)
                return;
            SetShareData();
            fullTorqueOverAllWheels = (_operationTable.FullTorqueOverAllWheel + _operationStepTable.FullTorqueOverAllWheel) * _upgrade.FullTorqueOverAllWheel;
            baseTopSpeed_ = (_operationTable.TopSpeed + _operationStepTable.TopSpeed) * _upgrade.TopSpeed;
            startBooster.Set((_operationTable.StartBoosterTorque + _operationStepTable.StartBoosterTorque)* _upgrade.StartBoosterTorque, GameManager.Instance.GoodStartBoosterTime);
        }

        /// <summary>
        /// Suspension distance and force point come from the base control table only. Spring values
        /// are then applied with multipliers.
        /// </summary>
        public void ResetControlTable()
        {

            for (int i = 0; i < wheelColliders.Length; i++)
            {
                wheelColliders[i].suspensionDistance = _controlTable.WheelSuspensionDistance;
                wheelColliders[i].forceAppPointDistance = _controlTable.WheelForceAppPointDistance;
            }
            ResetControlReinforceTable();
        }

        /// <summary>
        /// JointSpring is a struct, so each copy is changed and written back to the collider.
        /// Without that write-back the changes would be lost.
        /// </summary>
        public void ResetControlReinforceTable()
        {
            SetShareData();
            for (int i = 0; i < wheelColliders.Length; i++)
            {
                JointSpring _spring              =wheelColliders[i].suspensionSpring;
                _spring.spring                   =_controlTable.WheelSpring  * _upgrade.WheelSpring;
                _spring.damper                   =_controlTable.WheelDamper  * _upgrade.WheelDamper;
                _spring.targetPosition           =_controlTable.WheelTargetPosion * _upgrade.WheelDamper;
                wheelColliders[i].suspensionSpring    = _spring;

             }
        }

        /// <summary>
        /// Collider mass, damping and the drift limit, end speed and end check time come from the
        /// base tire table only. The reinforced friction and drift values follow.
        /// </summary>
        public void ResetTireTable()
        {
            for (int i = 0; i < wheelColliders.Length; i++)
            {
                wheelColliders[i].mass = _tireTable.WheelMass;
                wheelColliders[i].wheelDampingRate = _tireTable.WheelDampingRate;
            }

            driftInfo.LimitSpeed = _tireTable.DriftLimitSpeed;
            driftInfo.EndSpeed = _tireTable.DriftEndSpeed;
            driftInfo.EndCheckTime = _tireTable.DriftEndCheckTime;
            ResetTireReinforceTable();
        }

        /// <summary>
        /// Angular drag uses the same formula as SetShareData, applied again after it.
        /// </summary>
        public void ResetTireReinforceTable()
        {
            SetShareData();
            if (rigidbody != null)
            {
                rigidbody.angularDrag   = (_operationTable.AngularDrag + _operationStepTable.AngularDrag + _controlTable.AngularDrag + _controlStepTable.AngularDrag +
                _tireTable.AngularDrag + _tireStepTable.AngularDrag) * _upgrade.AngularDrag;
            }

            // WheelFrictionCurve is a struct, so the curves of colliders 0 and 2 serve as
            // templates. Fields not set below keep those colliders' current values.
            UnityEngine.WheelFrictionCurve _sfFC = wheelColliders[0].forwardFriction;
            UnityEngine.WheelFrictionCurve _ssFC = wheelColliders[0].sidewaysFriction;

            UnityEngine.WheelFrictionCurve _sbFC = wheelColliders[2].forwardFriction;
            UnityEngine.WheelFrictionCurve _ssbFC = wheelColliders[2].sidewaysFriction;


            _sfFC.extremumSlip = _tireTable.FExtremumSlipF * _upgrade.FExtremumSlipF;
            _sfFC.extremumValue = _tireTable.FExtremumValueF * _upgrade.FExtremumValueF;
            _sfFC.asymptoteSlip = _tireTable.FAsymptoteSlipF * _upgrade.FAsymptoteSlipF;
            _sfFC.asymptoteValue = _tireTable.FAsymptoteValueF * _upgrade.FAsymptoteValueF;


            _ssFC.extremumSlip = _tireTable.SExtremumSlipF * _upgrade.SExtremumSlipF;
            _ssFC.extremumValue = _tireTable.SExtremumValueF * _upgrade.SExtremumValueF;
            _ssFC.asymptoteSlip = _tireTable.SAsymptoteSlipF * _upgrade.SAsymptoteSlipF;
            _ssFC.asymptoteValue = _tireTable.SAsymptoteValueF * _upgrade.SAsymptoteValueF;

            // One curve goes to both colliders of the pair and is also stored in the original
            // curve field.
            wheelColliders[1].forwardFriction = wheelColliders[0].forwardFriction = originalForwardCurveF = _sfFC;
            wheelColliders[1].sidewaysFriction = wheelColliders[0].sidewaysFriction = originalSideCurveF = _ssFC;


            _sbFC.extremumSlip = _tireTable.FExtremumSlipR * _upgrade.FExtremumSlipR;
            _sbFC.extremumValue = _tireTable.FExtremumValueR * _upgrade.FExtremumValueR;
            _sbFC.asymptoteSlip = _tireTable.FAsymptoteSlipR * _upgrade.FAsymptoteSlipR;
            _sbFC.asymptoteValue = _tireTable.FAsymptoteValueR * _upgrade.FAsymptoteValueR;


            _ssbFC.extremumSlip = _tireTable.SExtremumSlipR * _upgrade.SExtremumSlipR;
            _ssbFC.extremumValue = _tireTable.SExtremumValueR * _upgrade.SExtremumValueR;
            _ssbFC.asymptoteSlip = _tireTable.SAsymptoteSlipR * _upgrade.SAsymptoteSlipR;
            _ssbFC.asymptoteValue = _tireTable.SAsymptoteValueR * _upgrade.SAsymptoteValueR;

            wheelColliders[3].forwardFriction  = wheelColliders[2].forwardFriction = originalForwardCurveB = _sbFC;
            wheelColliders[3].sidewaysFriction = wheelColliders[2].sidewaysFriction = originalSideCurveB = _ssbFC;

            driftInfo.BreakTorque = (_tireTable.DriftBreakTouque + _tireStepTable.DriftBreakTouque)* _upgrade.DriftBreakTouque;

            driftInfo.HoldTime = (_tireTable.DriftHoldTime + _tireStepTable.DriftHoldTime) * _upgrade.DriftHoldTime;
            driftInfo.SteerAngle = (_tireTable.DriftSteerAngle + _tireStepTable.DriftSteerAngle) * _upgrade.DriftSteerAngle;
            driftInfo.MaxAngularVelocity = (_tireTable.DriftMaxAngularVelocity + _tireStepTable.DriftMaxAngularVelocity) * _upgrade.DriftMaxAngularVelocity;
            driftInfo.SeparationAngle1 = _tireTable.DriftSeparationAngle1;
            driftInfo.SeparationAngle2 = _tireTable.DriftSeparationAngle2;
            driftInfo.SeparationAngle3 = _tireTable.DriftSeparationAngle3;
            driftInfo.SlipRate1 = _tireTable.DriftSlipRate1;
            driftInfo.SlipRate2 = _tireTable.DriftSlipRate2;
            driftInfo.SlipRate3 = _tireTable.DriftSlipRate3;
            driftInfo.SlipRate4 = _tireTable.DriftSlipRate4;
            driftInfo.TransformRotate = _tireTable.DriftTransformRotate;

            driftInfo.EndBoosterTime = _tireTable.DriftEndBoosterTime;
            // Stored squared; for example, a table distance of 10 becomes 100.
            driftInfo.Distance = _tireTable.DriftDistance * _tireTable.DriftDistance;

            // Runs last, so the Rigidbody's current maxAngularVelocity is recorded as the original
            // value. It needs a Rigidbody to be present.
            InitDriftInfo();
        }

        /// <summary>
        /// 7 is Unity's default Rigidbody maxAngularVelocity; InitDriftInfo replaces it with the
        /// body's actual value.
        /// </summary>
        protected float originalMaxAngularVelocity = 7f;
        protected void InitDriftInfo()
        {
            originalMaxAngularVelocity = rigidbody.maxAngularVelocity;
        }

        /// <summary>
        /// Filled by SetShareData with the speed limit and torque rate.
        /// </summary>
        protected LimitTouque LimitTouque = new LimitTouque();
        /// <summary>
        /// Body runs before frame, though the mass depends only on BodyType. Operation runs before
        /// control and tire, and each of those recomputes the shared values. Tire runs last, so the
        /// drift setup and InitDriftInfo see the final Rigidbody.
        /// </summary>
        public void ResetUpgrade()
        {
            ResetBodyTable();
            ResetFrameTable();
            ResetOperationTable();
            ResetControlTable();
            ResetTireTable();
        }

        #endregion functions
        //--------------------------
        #region Item util.
        public int[] RaceItemLevel = new int[13];
        #endregion

        /// <summary>
        /// Creates the skill or resets the existing one, attaches OnFinishNitro if no callback is
        /// set, then applies the nitro table values again.
        /// </summary>
        public void NewNitroSkill()
        {
            if (nitro_ == null) 
            {
                nitro_ = new NitroSkill();
                nitro_.OnFinish = new NitroSkill.onFinish(OnFinishNitro);
            }
            else
            {
                if(nitro_.OnFinish == null)  nitro_.OnFinish = new NitroSkill.onFinish(OnFinishNitro);
                nitro_.Reset();
            }
            SetNitroTable();
        }

        /// <summary>
        /// Setting MaxSpeed also updates maxVelocityMagnitude_. The camera's nitro state is
        /// switched off only for the local player's car.
        /// </summary>
        private void OnFinishNitro()
        {
            MaxSpeed = baseTopSpeed_;

            if (ControlType == Control.LocalPlayer) {
                CameraManager.Instance.SetUseNitro(false);
            }

        }

    }
}
