/*
 * Holds one row keyed by an integer ID that combines float tuning values with two level numbers
 * (UpgradeLV and NextLv), a prefab name string and an upgrade cost given as an eCostType plus an
 * int amount. The row is filled either through the long positional constructor or by OnSetData
 * reading one SQLiteQuery row column by column. GetInstance supplies the blank instance for that
 * second path. GetKey1Type reports int as the key type from ID.
 */
namespace MyData.Data {
    /// <summary>
    /// Keyed by ID through ASingleKeyData; the level fields are ordinary data and take no part in
    /// the key.
    /// </summary>
    public class RV3_CarUpgradeTable : ASingleKeyData {
        /// <summary>
        /// Used by GetInstance. Every property stays at 0, 0f, null, or the zero value of eCostType
        /// until OnSetData runs.
        /// </summary>
        public RV3_CarUpgradeTable() { }

        /// <summary>
        /// Positional constructor whose argument order follows the property order, ending with
        /// FramePrefab, CarUpgradeValue, CarUpgradeCostType and CarUpgradeCostValue. The run of
        /// float parameters is long, so two swapped floats compile and nothing reports the mix-up.
        /// </summary>
        public RV3_CarUpgradeTable(int ID, int UpgradeLV, int NextLv, float CarEfficiencyDisplay, float TopSpeed, float FullTorqueOverAllWheel, float LimitSpeed, float StartBoosterTorque, float AngularDrag, float MaximumSteerAngle, float ReverseTorque, float WheelSpring, float WheelDamper, float FExtremumSlipF, float FExtremumValueF, float FAsymptoteSlipF, float FAsymptoteValueF, float SExtremumSlipF, float SExtremumValueF, float SAsymptoteSlipF, float SAsymptoteValueF, float FExtremumSlipR, float FExtremumValueR, float FAsymptoteSlipR, float FAsymptoteValueR, float SExtremumSlipR, float SExtremumValueR, float SAsymptoteSlipR, float SAsymptoteValueR, float DriftBreakTouque, float DriftHoldTime, float DriftSteerAngle, float DriftMaxAngularVelocity, float NitroCapacity, float NitroAddSpeed, float UITopSpeed, float UIAccelerator, float UIHandling, float UINitro, float TotalScore, string FramePrefab, int CarUpgradeValue, eCostType CarUpgradeCostType, int CarUpgradeCostValue) {
            // this. is needed because the parameters share the property names; an unqualified
            // assignment would set the parameter to itself and leave the property at its default.
            this.ID = ID;
            this.UpgradeLV = UpgradeLV;
            // NextLv is stored as given; nothing in this class checks that it names an existing
            // row or differs from UpgradeLV.
            this.NextLv = NextLv;
            this.CarEfficiencyDisplay = CarEfficiencyDisplay;
            this.TopSpeed = TopSpeed;
            this.FullTorqueOverAllWheel = FullTorqueOverAllWheel;
            this.LimitSpeed = LimitSpeed;
            this.StartBoosterTorque = StartBoosterTorque;
            this.AngularDrag = AngularDrag;
            this.MaximumSteerAngle = MaximumSteerAngle;
            this.ReverseTorque = ReverseTorque;
            this.WheelSpring = WheelSpring;
            this.WheelDamper = WheelDamper;
            this.FExtremumSlipF = FExtremumSlipF;
            this.FExtremumValueF = FExtremumValueF;
            this.FAsymptoteSlipF = FAsymptoteSlipF;
            this.FAsymptoteValueF = FAsymptoteValueF;
            this.SExtremumSlipF = SExtremumSlipF;
            this.SExtremumValueF = SExtremumValueF;
            this.SAsymptoteSlipF = SAsymptoteSlipF;
            this.SAsymptoteValueF = SAsymptoteValueF;
            this.FExtremumSlipR = FExtremumSlipR;
            this.FExtremumValueR = FExtremumValueR;
            this.FAsymptoteSlipR = FAsymptoteSlipR;
            this.FAsymptoteValueR = FAsymptoteValueR;
            this.SExtremumSlipR = SExtremumSlipR;
            this.SExtremumValueR = SExtremumValueR;
            this.SAsymptoteSlipR = SAsymptoteSlipR;
            this.SAsymptoteValueR = SAsymptoteValueR;
            this.DriftBreakTouque = DriftBreakTouque;
            this.DriftHoldTime = DriftHoldTime;
            this.DriftSteerAngle = DriftSteerAngle;
            this.DriftMaxAngularVelocity = DriftMaxAngularVelocity;
            this.NitroCapacity = NitroCapacity;
            this.NitroAddSpeed = NitroAddSpeed;
            this.UITopSpeed = UITopSpeed;
            this.UIAccelerator = UIAccelerator;
            this.UIHandling = UIHandling;
            this.UINitro = UINitro;
            this.TotalScore = TotalScore;
            // FramePrefab is the only reference-typed property; a null argument is stored as null,
            // and a blank instance also holds null here.
            this.FramePrefab = FramePrefab;
            this.CarUpgradeValue = CarUpgradeValue;
            // Here the cost type arrives as an enum value; OnSetData instead builds it from an
            // integer column.
            this.CarUpgradeCostType = CarUpgradeCostType;
            this.CarUpgradeCostValue = CarUpgradeCostValue;
        }

        public int ID { get; private set; }
        public int UpgradeLV { get; private set; }
        public int NextLv { get; private set; }
        public float CarEfficiencyDisplay { get; private set; }
        public float TopSpeed { get; private set; }
        public float FullTorqueOverAllWheel { get; private set; }
        public float LimitSpeed { get; private set; }
        public float StartBoosterTorque { get; private set; }
        public float AngularDrag { get; private set; }
        public float MaximumSteerAngle { get; private set; }
        public float ReverseTorque { get; private set; }
        public float WheelSpring { get; private set; }
        public float WheelDamper { get; private set; }
        public float FExtremumSlipF { get; private set; }
        public float FExtremumValueF { get; private set; }
        public float FAsymptoteSlipF { get; private set; }
        public float FAsymptoteValueF { get; private set; }
        public float SExtremumSlipF { get; private set; }
        public float SExtremumValueF { get; private set; }
        public float SAsymptoteSlipF { get; private set; }
        public float SAsymptoteValueF { get; private set; }
        public float FExtremumSlipR { get; private set; }
        public float FExtremumValueR { get; private set; }
        public float FAsymptoteSlipR { get; private set; }
        public float FAsymptoteValueR { get; private set; }
        public float SExtremumSlipR { get; private set; }
        public float SExtremumValueR { get; private set; }
        public float SAsymptoteSlipR { get; private set; }
        public float SAsymptoteValueR { get; private set; }
        public float DriftBreakTouque { get; private set; }
        public float DriftHoldTime { get; private set; }
        public float DriftSteerAngle { get; private set; }
        public float DriftMaxAngularVelocity { get; private set; }
        public float NitroCapacity { get; private set; }
        public float NitroAddSpeed { get; private set; }
        public float UITopSpeed { get; private set; }
        public float UIAccelerator { get; private set; }
        public float UIHandling { get; private set; }
        public float UINitro { get; private set; }
        public float TotalScore { get; private set; }
        public string FramePrefab { get; private set; }
        public int CarUpgradeValue { get; private set; }
        public eCostType CarUpgradeCostType { get; private set; }
        public int CarUpgradeCostValue { get; private set; }

        /// <summary>
        /// Copies the current row of _query into the properties by column name, in declaration
        /// order. Int columns go through GetInteger, floats through GetDouble with a narrowing
        /// cast, the prefab name through GetString, and the cost type through an integer cast to
        /// the enum.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query) {
            ID = _query.GetInteger("ID");
            UpgradeLV = _query.GetInteger("UpgradeLV");
            NextLv = _query.GetInteger("NextLv");
            // Each (float) cast rounds the stored double, so 0.1 becomes about 0.100000001. Values
            // past float range become infinity instead of throwing.
            CarEfficiencyDisplay = (float)_query.GetDouble("CarEfficiencyDisplay");
            TopSpeed = (float)_query.GetDouble("TopSpeed");
            FullTorqueOverAllWheel = (float)_query.GetDouble("FullTorqueOverAllWheel");
            LimitSpeed = (float)_query.GetDouble("LimitSpeed");
            StartBoosterTorque = (float)_query.GetDouble("StartBoosterTorque");
            AngularDrag = (float)_query.GetDouble("AngularDrag");
            MaximumSteerAngle = (float)_query.GetDouble("MaximumSteerAngle");
            ReverseTorque = (float)_query.GetDouble("ReverseTorque");
            WheelSpring = (float)_query.GetDouble("WheelSpring");
            WheelDamper = (float)_query.GetDouble("WheelDamper");
            FExtremumSlipF = (float)_query.GetDouble("FExtremumSlipF");
            FExtremumValueF = (float)_query.GetDouble("FExtremumValueF");
            FAsymptoteSlipF = (float)_query.GetDouble("FAsymptoteSlipF");
            FAsymptoteValueF = (float)_query.GetDouble("FAsymptoteValueF");
            SExtremumSlipF = (float)_query.GetDouble("SExtremumSlipF");
            SExtremumValueF = (float)_query.GetDouble("SExtremumValueF");
            SAsymptoteSlipF = (float)_query.GetDouble("SAsymptoteSlipF");
            SAsymptoteValueF = (float)_query.GetDouble("SAsymptoteValueF");
            FExtremumSlipR = (float)_query.GetDouble("FExtremumSlipR");
            FExtremumValueR = (float)_query.GetDouble("FExtremumValueR");
            FAsymptoteSlipR = (float)_query.GetDouble("FAsymptoteSlipR");
            FAsymptoteValueR = (float)_query.GetDouble("FAsymptoteValueR");
            SExtremumSlipR = (float)_query.GetDouble("SExtremumSlipR");
            SExtremumValueR = (float)_query.GetDouble("SExtremumValueR");
            SAsymptoteSlipR = (float)_query.GetDouble("SAsymptoteSlipR");
            SAsymptoteValueR = (float)_query.GetDouble("SAsymptoteValueR");
            DriftBreakTouque = (float)_query.GetDouble("DriftBreakTouque");
            DriftHoldTime = (float)_query.GetDouble("DriftHoldTime");
            DriftSteerAngle = (float)_query.GetDouble("DriftSteerAngle");
            DriftMaxAngularVelocity = (float)_query.GetDouble("DriftMaxAngularVelocity");
            NitroCapacity = (float)_query.GetDouble("NitroCapacity");
            NitroAddSpeed = (float)_query.GetDouble("NitroAddSpeed");
            UITopSpeed = (float)_query.GetDouble("UITopSpeed");
            UIAccelerator = (float)_query.GetDouble("UIAccelerator");
            UIHandling = (float)_query.GetDouble("UIHandling");
            UINitro = (float)_query.GetDouble("UINitro");
            TotalScore = (float)_query.GetDouble("TotalScore");
            // The prefab name is kept exactly as GetString returns it; no trimming or checking
            // happens here.
            FramePrefab = _query.GetString("FramePrefab");
            CarUpgradeValue = _query.GetInteger("CarUpgradeValue");
            // The integer is cast straight to eCostType, and C# performs no range check on such a
            // cast. A column value with no matching member, say 99, is stored as (eCostType)99
            // without an exception.
            CarUpgradeCostType = (eCostType)_query.GetInteger("CarUpgradeCostType");
            CarUpgradeCostValue = _query.GetInteger("CarUpgradeCostValue");
        }

        /// <summary>
        /// Returns a blank instance typed as AData, so the object can be created before OnSetData
        /// loads it.
        /// </summary>
        public static AData GetInstance() {
            return new RV3_CarUpgradeTable();
        }

        /// <summary>
        /// Returns System.Int32 because ID is declared int, whether or not a row has been loaded.
        /// </summary>
        public override System.Type GetKey1Type() {
            return ID.GetType();
        }
    }
}
