/*
 * Holds one row of numeric settings keyed by an integer ID, filled either by the long positional
 * constructor or column by column from a SQLiteQuery in the OnSetData override. GetInstance hands
 * out a blank instance for the second path, so the object can exist before its data is loaded.
 * Until OnSetData runs, every property keeps its default of 0 or 0f. GetKey1Type reports the key's
 * type from ID, which is int whatever row is loaded. Setters are private, so after construction or
 * loading only this class can change a value.
 */
namespace MyData.Data {
    /// <summary>
    /// Derives from ASingleKeyData, which supplies the OnSetData and GetKey1Type override points;
    /// the single key is the ID property.
    /// </summary>
    public class RV3_CarTireTable : ASingleKeyData {
        /// <summary>
        /// Used by GetInstance; leaves every property at its default until OnSetData fills it from
        /// a query row.
        /// </summary>
        public RV3_CarTireTable() { }

        /// <summary>
        /// Sets every property from a positional argument, in the same order as the properties are
        /// declared. Apart from ID, the only int parameters are the three DriftSeparationAngle
        /// values; the rest are float. Swapping two neighbouring floats at a call site therefore
        /// compiles without complaint and silently puts each value in the other's slot.
        /// </summary>
        public RV3_CarTireTable(int ID, float TouqueRate, float AngularDrag, float MaximumSteerAngle, float ReverseTorque, float BrakeTorque, float WheelMass, float WheelDampingRate, float FExtremumSlipF, float FExtremumValueF, float FAsymptoteSlipF, float FAsymptoteValueF, float SExtremumSlipF, float SExtremumValueF, float SAsymptoteSlipF, float SAsymptoteValueF, float FExtremumSlipR, float FExtremumValueR, float FAsymptoteSlipR, float FAsymptoteValueR, float SExtremumSlipR, float SExtremumValueR, float SAsymptoteSlipR, float SAsymptoteValueR, float DriftLimitSpeed, float DriftEndSpeed, float DriftEndCheckTime, float DriftBreakTouque, float DriftHoldTime, float DriftSteerAngle, float DriftMaxAngularVelocity, float DriftTransformRotate, int DriftSeparationAngle1, int DriftSeparationAngle2, int DriftSeparationAngle3, float DriftSlipRate1, float DriftSlipRate2, float DriftSlipRate3, float DriftSlipRate4, float DriftDistance, float DriftEndBoosterTime, float NitroCapacity, float NitroAddSpeed, float UITopSpeed, float UIAccelerator, float UIHandling, float UINitro, float TotalScore) {
            // The parameters share the property names, so the this. qualifier is what targets the
            // property; without it each line would assign the parameter to itself and leave the
            // property at 0.
            this.ID = ID;
            this.TouqueRate = TouqueRate;
            this.AngularDrag = AngularDrag;
            this.MaximumSteerAngle = MaximumSteerAngle;
            this.ReverseTorque = ReverseTorque;
            this.BrakeTorque = BrakeTorque;
            this.WheelMass = WheelMass;
            this.WheelDampingRate = WheelDampingRate;
            // The slip/value block has sixteen fields: the F and S prefixes crossed with Extremum
            // and Asymptote, first with an F suffix and then, from FExtremumSlipR on, with an R
            // suffix. Keep both groups in the same order in the constructor, the properties and
            // OnSetData.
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
            // The drift settings are stored as float, except the three separation angles further
            // down.
            this.DriftLimitSpeed = DriftLimitSpeed;
            this.DriftEndSpeed = DriftEndSpeed;
            this.DriftEndCheckTime = DriftEndCheckTime;
            this.DriftBreakTouque = DriftBreakTouque;
            this.DriftHoldTime = DriftHoldTime;
            this.DriftSteerAngle = DriftSteerAngle;
            this.DriftMaxAngularVelocity = DriftMaxAngularVelocity;
            this.DriftTransformRotate = DriftTransformRotate;
            // These three are int, unlike the surrounding drift fields, which is why OnSetData
            // reads them with GetInteger rather than GetDouble.
            this.DriftSeparationAngle1 = DriftSeparationAngle1;
            this.DriftSeparationAngle2 = DriftSeparationAngle2;
            this.DriftSeparationAngle3 = DriftSeparationAngle3;
            this.DriftSlipRate1 = DriftSlipRate1;
            this.DriftSlipRate2 = DriftSlipRate2;
            this.DriftSlipRate3 = DriftSlipRate3;
            this.DriftSlipRate4 = DriftSlipRate4;
            this.DriftDistance = DriftDistance;
            this.DriftEndBoosterTime = DriftEndBoosterTime;
            // The nitro, UI and score values are stored exactly as passed; none is computed from
            // another in this class.
            this.NitroCapacity = NitroCapacity;
            this.NitroAddSpeed = NitroAddSpeed;
            this.UITopSpeed = UITopSpeed;
            this.UIAccelerator = UIAccelerator;
            this.UIHandling = UIHandling;
            this.UINitro = UINitro;
            this.TotalScore = TotalScore;
        }

        /// <summary>
        /// Key of the row. Private setters here and on every property below mean values change only
        /// through the constructor or OnSetData.
        /// </summary>
        public int ID { get; private set; }
        public float TouqueRate { get; private set; }
        public float AngularDrag { get; private set; }
        public float MaximumSteerAngle { get; private set; }
        public float ReverseTorque { get; private set; }
        public float BrakeTorque { get; private set; }
        public float WheelMass { get; private set; }
        public float WheelDampingRate { get; private set; }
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
        public float DriftLimitSpeed { get; private set; }
        public float DriftEndSpeed { get; private set; }
        public float DriftEndCheckTime { get; private set; }
        public float DriftBreakTouque { get; private set; }
        public float DriftHoldTime { get; private set; }
        public float DriftSteerAngle { get; private set; }
        public float DriftMaxAngularVelocity { get; private set; }
        public float DriftTransformRotate { get; private set; }
        public int DriftSeparationAngle1 { get; private set; }
        public int DriftSeparationAngle2 { get; private set; }
        public int DriftSeparationAngle3 { get; private set; }
        public float DriftSlipRate1 { get; private set; }
        public float DriftSlipRate2 { get; private set; }
        public float DriftSlipRate3 { get; private set; }
        public float DriftSlipRate4 { get; private set; }
        public float DriftDistance { get; private set; }
        public float DriftEndBoosterTime { get; private set; }
        public float NitroCapacity { get; private set; }
        public float NitroAddSpeed { get; private set; }
        public float UITopSpeed { get; private set; }
        public float UIAccelerator { get; private set; }
        public float UIHandling { get; private set; }
        public float UINitro { get; private set; }
        public float TotalScore { get; private set; }

        /// <summary>
        /// Fills the properties from the current row of _query by column name, one column per
        /// property in declaration order, so each string must match its database column exactly.
        /// Integer columns go through GetInteger; all others go through GetDouble narrowed to
        /// float.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query) {
            ID = _query.GetInteger("ID");
            // The (float) cast rounds the double to the nearest float, so a stored 0.1 becomes
            // 0.100000001490116…. A value beyond float range, such as 1e40, becomes infinity
            // rather than throwing.
            TouqueRate = (float)_query.GetDouble("TouqueRate");
            AngularDrag = (float)_query.GetDouble("AngularDrag");
            MaximumSteerAngle = (float)_query.GetDouble("MaximumSteerAngle");
            ReverseTorque = (float)_query.GetDouble("ReverseTorque");
            BrakeTorque = (float)_query.GetDouble("BrakeTorque");
            WheelMass = (float)_query.GetDouble("WheelMass");
            WheelDampingRate = (float)_query.GetDouble("WheelDampingRate");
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
            DriftLimitSpeed = (float)_query.GetDouble("DriftLimitSpeed");
            DriftEndSpeed = (float)_query.GetDouble("DriftEndSpeed");
            DriftEndCheckTime = (float)_query.GetDouble("DriftEndCheckTime");
            DriftBreakTouque = (float)_query.GetDouble("DriftBreakTouque");
            DriftHoldTime = (float)_query.GetDouble("DriftHoldTime");
            DriftSteerAngle = (float)_query.GetDouble("DriftSteerAngle");
            DriftMaxAngularVelocity = (float)_query.GetDouble("DriftMaxAngularVelocity");
            DriftTransformRotate = (float)_query.GetDouble("DriftTransformRotate");
            // Read as integers to match their int properties; switching one of them to GetDouble
            // would need a cast back to int.
            DriftSeparationAngle1 = _query.GetInteger("DriftSeparationAngle1");
            DriftSeparationAngle2 = _query.GetInteger("DriftSeparationAngle2");
            DriftSeparationAngle3 = _query.GetInteger("DriftSeparationAngle3");
            DriftSlipRate1 = (float)_query.GetDouble("DriftSlipRate1");
            DriftSlipRate2 = (float)_query.GetDouble("DriftSlipRate2");
            DriftSlipRate3 = (float)_query.GetDouble("DriftSlipRate3");
            DriftSlipRate4 = (float)_query.GetDouble("DriftSlipRate4");
            DriftDistance = (float)_query.GetDouble("DriftDistance");
            DriftEndBoosterTime = (float)_query.GetDouble("DriftEndBoosterTime");
            NitroCapacity = (float)_query.GetDouble("NitroCapacity");
            NitroAddSpeed = (float)_query.GetDouble("NitroAddSpeed");
            UITopSpeed = (float)_query.GetDouble("UITopSpeed");
            UIAccelerator = (float)_query.GetDouble("UIAccelerator");
            UIHandling = (float)_query.GetDouble("UIHandling");
            UINitro = (float)_query.GetDouble("UINitro");
            // TotalScore is read like every other column; nothing here derives it from the UI
            // values above.
            TotalScore = (float)_query.GetDouble("TotalScore");
        }

        /// <summary>
        /// Factory returning a blank instance typed as the base AData, so callers can create one
        /// without naming this class; its data arrives later through OnSetData.
        /// </summary>
        public static AData GetInstance() {
            return new RV3_CarTireTable();
        }

        /// <summary>
        /// Reports the key's type through the ID value. Because ID is declared int, this is
        /// System.Int32 even on a blank instance whose ID is still 0.
        /// </summary>
        public override System.Type GetKey1Type() {
            return ID.GetType();
        }
    }
}
