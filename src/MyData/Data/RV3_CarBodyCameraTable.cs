/*
 * Holds one row of car-body camera settings: an integer ID plus three parallel groups, C1, C2 and
 * C3, of 28 float values each. A row is filled in one of two ways. The 85-argument constructor
 * sets it all at once. Otherwise, for an instance made by GetInstance, the overridden OnSetData
 * hook reads every column by name from an SQLiteQuery and narrows it from double to float. All
 * properties have private setters, so once filled the values change only if OnSetData runs again.
 * GetKey1Type reports the key type as int, taken from ID.
 */
using System;

namespace MyData.Data
{
    /// <summary>
    /// Derives from ASingleKeyData, and GetKey1Type ties the key type to ID. The three groups
    /// repeat the same field layout, so a column added to one group needs matching changes in the
    /// constructor, the property list and OnSetData for that group.
    /// </summary>
    public class RV3_CarBodyCameraTable : ASingleKeyData
    {
        /// <summary>
        /// The parameterless constructor leaves ID at 0 and every float at 0f. GetInstance uses it,
        /// and the values mean nothing until OnSetData fills them from a query row.
        /// </summary>
        public RV3_CarBodyCameraTable()
        {
        }

        /// <summary>
        /// Takes ID and then 84 floats in the order C1, C2, C3, each group in the same 28-field
        /// sequence as the properties. Every argument after ID is a float, so passing two values in
        /// swapped positions still compiles and silently stores them in the wrong properties.
        /// Positional calls must follow this exact order.
        /// </summary>
        public RV3_CarBodyCameraTable( int ID, float C1_PositionX, float C1_PositionY, float C1_PositionZ, float C1_RotationX, float C1_RotationY, float C1_RotationZ, float C1_UIFOV, float C1_OriginalFOV, float C1_AddFieldofViewCam, float C1_TurnSpeed, float C1_RollSpeed, float C1_SpinTurnLimit, float C1_RollLimit, float C1_TargetVelocityLowerLimit, float C1_MinCamDis, float C1_MaxCamDis, float C1_RaceUILPX, float C1_RaceUILPY, float C1_RaceUILPZ, float C1_RaceUILSX, float C1_RaceUILSY, float C1_RaceUILSZ, float C1_RaceUIRPX, float C1_RaceUIRPY, float C1_RaceUIRPZ, float C1_RaceUIRSX, float C1_RaceUIRSY, float C1_RaceUIRSZ, float C2_PositionX, float C2_PositionY, float C2_PositionZ, float C2_RotationX, float C2_RotationY, float C2_RotationZ, float C2_UIFOV, float C2_OrigianlFOV, float C2_AddFieldofViewCam, float C2_TurnSpeed, float C2_RollSpeed, float C2_SpinTurnLimit, float C2_RollLimit, float C2_TargetVelocityLowerLimit, float C2_MinCamDis, float C2_MaxCamDis, float C2_RaceUILPX, float C2_RaceUILPY, float C2_RaceUILPZ, float C2_RaceUILSX, float C2_RaceUILSY, float C2_RaceUILSZ, float C2_RaceUIRPX, float C2_RaceUIRPY, float C2_RaceUIRPZ, float C2_RaceUIRSX, float C2_RaceUIRSY, float C2_RaceUIRSZ, float C3_PositionX, float C3_PositionY, float C3_PositionZ, float C3_RotationX, float C3_RotationY, float C3_RotationZ, float C3_UIFOV, float C3_OrigianlFOV, float C3_AddFieldofViewCam, float C3_TurnSpeed, float C3_RollSpeed, float C3_SpinTurnLimit, float C3_RollLimit, float C3_TargetVelocityLowerLimit, float C3_MinCamDis, float C3_MaxCamDis, float C3_RaceUILPX, float C3_RaceUILPY, float C3_RaceUILPZ, float C3_RaceUILSX, float C3_RaceUILSY, float C3_RaceUILSZ, float C3_RaceUIRPX, float C3_RaceUIRPY, float C3_RaceUIRPZ, float C3_RaceUIRSX, float C3_RaceUIRSY, float C3_RaceUIRSZ)
        {
            // No validation is done: values are stored exactly as passed, so any ID, including 0,
            // a negative number or one already used by another instance, is accepted here.
            this.ID = ID;
            // The C1 block is 28 assignments, running from position and rotation through field of
            // view, speeds, limits and camera distances to the RaceUIL and RaceUIR triples.
            this.C1_PositionX = C1_PositionX;
            this.C1_PositionY = C1_PositionY;
            this.C1_PositionZ = C1_PositionZ;
            this.C1_RotationX = C1_RotationX;
            this.C1_RotationY = C1_RotationY;
            this.C1_RotationZ = C1_RotationZ;
            this.C1_UIFOV = C1_UIFOV;
            this.C1_OriginalFOV = C1_OriginalFOV;
            this.C1_AddFieldofViewCam = C1_AddFieldofViewCam;
            this.C1_TurnSpeed = C1_TurnSpeed;
            this.C1_RollSpeed = C1_RollSpeed;
            this.C1_SpinTurnLimit = C1_SpinTurnLimit;
            this.C1_RollLimit = C1_RollLimit;
            this.C1_TargetVelocityLowerLimit = C1_TargetVelocityLowerLimit;
            this.C1_MinCamDis = C1_MinCamDis;
            this.C1_MaxCamDis = C1_MaxCamDis;
            this.C1_RaceUILPX = C1_RaceUILPX;
            this.C1_RaceUILPY = C1_RaceUILPY;
            this.C1_RaceUILPZ = C1_RaceUILPZ;
            this.C1_RaceUILSX = C1_RaceUILSX;
            this.C1_RaceUILSY = C1_RaceUILSY;
            this.C1_RaceUILSZ = C1_RaceUILSZ;
            this.C1_RaceUIRPX = C1_RaceUIRPX;
            this.C1_RaceUIRPY = C1_RaceUIRPY;
            this.C1_RaceUIRPZ = C1_RaceUIRPZ;
            this.C1_RaceUIRSX = C1_RaceUIRSX;
            this.C1_RaceUIRSY = C1_RaceUIRSY;
            this.C1_RaceUIRSZ = C1_RaceUIRSZ;
            // The C2 block mirrors C1 field for field, except that its field-of-view property and
            // parameter are named C2_OrigianlFOV, not C2_OriginalFOV. Code that builds names from
            // the C1 pattern will not find this member.
            this.C2_PositionX = C2_PositionX;
            this.C2_PositionY = C2_PositionY;
            this.C2_PositionZ = C2_PositionZ;
            this.C2_RotationX = C2_RotationX;
            this.C2_RotationY = C2_RotationY;
            this.C2_RotationZ = C2_RotationZ;
            this.C2_UIFOV = C2_UIFOV;
            this.C2_OrigianlFOV = C2_OrigianlFOV;
            this.C2_AddFieldofViewCam = C2_AddFieldofViewCam;
            this.C2_TurnSpeed = C2_TurnSpeed;
            this.C2_RollSpeed = C2_RollSpeed;
            this.C2_SpinTurnLimit = C2_SpinTurnLimit;
            this.C2_RollLimit = C2_RollLimit;
            this.C2_TargetVelocityLowerLimit = C2_TargetVelocityLowerLimit;
            this.C2_MinCamDis = C2_MinCamDis;
            this.C2_MaxCamDis = C2_MaxCamDis;
            this.C2_RaceUILPX = C2_RaceUILPX;
            this.C2_RaceUILPY = C2_RaceUILPY;
            this.C2_RaceUILPZ = C2_RaceUILPZ;
            this.C2_RaceUILSX = C2_RaceUILSX;
            this.C2_RaceUILSY = C2_RaceUILSY;
            this.C2_RaceUILSZ = C2_RaceUILSZ;
            this.C2_RaceUIRPX = C2_RaceUIRPX;
            this.C2_RaceUIRPY = C2_RaceUIRPY;
            this.C2_RaceUIRPZ = C2_RaceUIRPZ;
            this.C2_RaceUIRSX = C2_RaceUIRSX;
            this.C2_RaceUIRSY = C2_RaceUIRSY;
            this.C2_RaceUIRSZ = C2_RaceUIRSZ;
            // The C3 block mirrors C2, including the OrigianlFOV spelling, and ends with
            // C3_RaceUIRSZ as the last of the 85 arguments.
            this.C3_PositionX = C3_PositionX;
            this.C3_PositionY = C3_PositionY;
            this.C3_PositionZ = C3_PositionZ;
            this.C3_RotationX = C3_RotationX;
            this.C3_RotationY = C3_RotationY;
            this.C3_RotationZ = C3_RotationZ;
            this.C3_UIFOV = C3_UIFOV;
            this.C3_OrigianlFOV = C3_OrigianlFOV;
            this.C3_AddFieldofViewCam = C3_AddFieldofViewCam;
            this.C3_TurnSpeed = C3_TurnSpeed;
            this.C3_RollSpeed = C3_RollSpeed;
            this.C3_SpinTurnLimit = C3_SpinTurnLimit;
            this.C3_RollLimit = C3_RollLimit;
            this.C3_TargetVelocityLowerLimit = C3_TargetVelocityLowerLimit;
            this.C3_MinCamDis = C3_MinCamDis;
            this.C3_MaxCamDis = C3_MaxCamDis;
            this.C3_RaceUILPX = C3_RaceUILPX;
            this.C3_RaceUILPY = C3_RaceUILPY;
            this.C3_RaceUILPZ = C3_RaceUILPZ;
            this.C3_RaceUILSX = C3_RaceUILSX;
            this.C3_RaceUILSY = C3_RaceUILSY;
            this.C3_RaceUILSZ = C3_RaceUILSZ;
            this.C3_RaceUIRPX = C3_RaceUIRPX;
            this.C3_RaceUIRPY = C3_RaceUIRPY;
            this.C3_RaceUIRPZ = C3_RaceUIRPZ;
            this.C3_RaceUIRSX = C3_RaceUIRSX;
            this.C3_RaceUIRSY = C3_RaceUIRSY;
            this.C3_RaceUIRSZ = C3_RaceUIRSZ;
        }

        /// <summary>
        /// Setters are private, so outside code can read these values but only the constructors and
        /// OnSetData write them.
        /// </summary>
        public int ID { get; private set; }
        /// <summary>
        /// First camera group. C2 and C3 below repeat these 28 names with their own prefix, and
        /// each group has its own separate storage.
        /// </summary>
        public float C1_PositionX { get; private set; }
        public float C1_PositionY { get; private set; }
        public float C1_PositionZ { get; private set; }
        public float C1_RotationX { get; private set; }
        public float C1_RotationY { get; private set; }
        public float C1_RotationZ { get; private set; }
        public float C1_UIFOV { get; private set; }
        public float C1_OriginalFOV { get; private set; }
        public float C1_AddFieldofViewCam { get; private set; }
        public float C1_TurnSpeed { get; private set; }
        public float C1_RollSpeed { get; private set; }
        public float C1_SpinTurnLimit { get; private set; }
        public float C1_RollLimit { get; private set; }
        public float C1_TargetVelocityLowerLimit { get; private set; }
        public float C1_MinCamDis { get; private set; }
        public float C1_MaxCamDis { get; private set; }
        public float C1_RaceUILPX { get; private set; }
        public float C1_RaceUILPY { get; private set; }
        public float C1_RaceUILPZ { get; private set; }
        public float C1_RaceUILSX { get; private set; }
        public float C1_RaceUILSY { get; private set; }
        public float C1_RaceUILSZ { get; private set; }
        public float C1_RaceUIRPX { get; private set; }
        public float C1_RaceUIRPY { get; private set; }
        public float C1_RaceUIRPZ { get; private set; }
        public float C1_RaceUIRSX { get; private set; }
        public float C1_RaceUIRSY { get; private set; }
        public float C1_RaceUIRSZ { get; private set; }
        /// <summary>
        /// Second camera group, declared in the same order as the C1 properties above.
        /// </summary>
        public float C2_PositionX { get; private set; }
        public float C2_PositionY { get; private set; }
        public float C2_PositionZ { get; private set; }
        public float C2_RotationX { get; private set; }
        public float C2_RotationY { get; private set; }
        public float C2_RotationZ { get; private set; }
        public float C2_UIFOV { get; private set; }
        public float C2_OrigianlFOV { get; private set; }
        public float C2_AddFieldofViewCam { get; private set; }
        public float C2_TurnSpeed { get; private set; }
        public float C2_RollSpeed { get; private set; }
        public float C2_SpinTurnLimit { get; private set; }
        public float C2_RollLimit { get; private set; }
        public float C2_TargetVelocityLowerLimit { get; private set; }
        public float C2_MinCamDis { get; private set; }
        public float C2_MaxCamDis { get; private set; }
        public float C2_RaceUILPX { get; private set; }
        public float C2_RaceUILPY { get; private set; }
        public float C2_RaceUILPZ { get; private set; }
        public float C2_RaceUILSX { get; private set; }
        public float C2_RaceUILSY { get; private set; }
        public float C2_RaceUILSZ { get; private set; }
        public float C2_RaceUIRPX { get; private set; }
        public float C2_RaceUIRPY { get; private set; }
        public float C2_RaceUIRPZ { get; private set; }
        public float C2_RaceUIRSX { get; private set; }
        public float C2_RaceUIRSY { get; private set; }
        public float C2_RaceUIRSZ { get; private set; }
        /// <summary>
        /// Third camera group, again the same 28 fields in the same order.
        /// </summary>
        public float C3_PositionX { get; private set; }
        public float C3_PositionY { get; private set; }
        public float C3_PositionZ { get; private set; }
        public float C3_RotationX { get; private set; }
        public float C3_RotationY { get; private set; }
        public float C3_RotationZ { get; private set; }
        public float C3_UIFOV { get; private set; }
        public float C3_OrigianlFOV { get; private set; }
        public float C3_AddFieldofViewCam { get; private set; }
        public float C3_TurnSpeed { get; private set; }
        public float C3_RollSpeed { get; private set; }
        public float C3_SpinTurnLimit { get; private set; }
        public float C3_RollLimit { get; private set; }
        public float C3_TargetVelocityLowerLimit { get; private set; }
        public float C3_MinCamDis { get; private set; }
        public float C3_MaxCamDis { get; private set; }
        public float C3_RaceUILPX { get; private set; }
        public float C3_RaceUILPY { get; private set; }
        public float C3_RaceUILPZ { get; private set; }
        public float C3_RaceUILSX { get; private set; }
        public float C3_RaceUILSY { get; private set; }
        public float C3_RaceUILSZ { get; private set; }
        public float C3_RaceUIRPX { get; private set; }
        public float C3_RaceUIRPY { get; private set; }
        public float C3_RaceUIRPZ { get; private set; }
        public float C3_RaceUIRSX { get; private set; }
        public float C3_RaceUIRSY { get; private set; }
        public float C3_RaceUIRSZ { get; private set; }

        /// <summary>
        /// Fills every property from the current row of _query, looking up each column by the same
        /// name as its property. ID is read as an integer and every other column as a double, then
        /// narrowed to float. Every property is overwritten, so calling this on an instance built
        /// with the long constructor replaces all of the constructor's values.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            // ID is the only column here read with GetInteger; all the others are read with
            // GetDouble and stored as floats.
            ID = _query.GetInteger("ID");
            // The explicit float cast rounds each double to the nearest float, so 0.1 becomes
            // about 0.100000001. A stored magnitude above roughly 3.4e38 becomes positive or
            // negative infinity rather than throwing.
            C1_PositionX = (float)_query.GetDouble("C1_PositionX");
            C1_PositionY = (float)_query.GetDouble("C1_PositionY");
            C1_PositionZ = (float)_query.GetDouble("C1_PositionZ");
            C1_RotationX = (float)_query.GetDouble("C1_RotationX");
            C1_RotationY = (float)_query.GetDouble("C1_RotationY");
            C1_RotationZ = (float)_query.GetDouble("C1_RotationZ");
            C1_UIFOV = (float)_query.GetDouble("C1_UIFOV");
            C1_OriginalFOV = (float)_query.GetDouble("C1_OriginalFOV");
            C1_AddFieldofViewCam = (float)_query.GetDouble("C1_AddFieldofViewCam");
            C1_TurnSpeed = (float)_query.GetDouble("C1_TurnSpeed");
            C1_RollSpeed = (float)_query.GetDouble("C1_RollSpeed");
            C1_SpinTurnLimit = (float)_query.GetDouble("C1_SpinTurnLimit");
            C1_RollLimit = (float)_query.GetDouble("C1_RollLimit");
            C1_TargetVelocityLowerLimit = (float)_query.GetDouble("C1_TargetVelocityLowerLimit");
            C1_MinCamDis = (float)_query.GetDouble("C1_MinCamDis");
            C1_MaxCamDis = (float)_query.GetDouble("C1_MaxCamDis");
            C1_RaceUILPX = (float)_query.GetDouble("C1_RaceUILPX");
            C1_RaceUILPY = (float)_query.GetDouble("C1_RaceUILPY");
            C1_RaceUILPZ = (float)_query.GetDouble("C1_RaceUILPZ");
            C1_RaceUILSX = (float)_query.GetDouble("C1_RaceUILSX");
            C1_RaceUILSY = (float)_query.GetDouble("C1_RaceUILSY");
            C1_RaceUILSZ = (float)_query.GetDouble("C1_RaceUILSZ");
            C1_RaceUIRPX = (float)_query.GetDouble("C1_RaceUIRPX");
            C1_RaceUIRPY = (float)_query.GetDouble("C1_RaceUIRPY");
            C1_RaceUIRPZ = (float)_query.GetDouble("C1_RaceUIRPZ");
            C1_RaceUIRSX = (float)_query.GetDouble("C1_RaceUIRSX");
            C1_RaceUIRSY = (float)_query.GetDouble("C1_RaceUIRSY");
            C1_RaceUIRSZ = (float)_query.GetDouble("C1_RaceUIRSZ");
            C2_PositionX = (float)_query.GetDouble("C2_PositionX");
            C2_PositionY = (float)_query.GetDouble("C2_PositionY");
            C2_PositionZ = (float)_query.GetDouble("C2_PositionZ");
            C2_RotationX = (float)_query.GetDouble("C2_RotationX");
            C2_RotationY = (float)_query.GetDouble("C2_RotationY");
            C2_RotationZ = (float)_query.GetDouble("C2_RotationZ");
            C2_UIFOV = (float)_query.GetDouble("C2_UIFOV");
            // This reads the column named C2_OrigianlFOV, matching the property name, while C1
            // reads C1_OriginalFOV. The database column must carry this exact spelling, and any
            // change to the string must be matched by the same change to the column.
            C2_OrigianlFOV = (float)_query.GetDouble("C2_OrigianlFOV");
            C2_AddFieldofViewCam = (float)_query.GetDouble("C2_AddFieldofViewCam");
            C2_TurnSpeed = (float)_query.GetDouble("C2_TurnSpeed");
            C2_RollSpeed = (float)_query.GetDouble("C2_RollSpeed");
            C2_SpinTurnLimit = (float)_query.GetDouble("C2_SpinTurnLimit");
            C2_RollLimit = (float)_query.GetDouble("C2_RollLimit");
            C2_TargetVelocityLowerLimit = (float)_query.GetDouble("C2_TargetVelocityLowerLimit");
            C2_MinCamDis = (float)_query.GetDouble("C2_MinCamDis");
            C2_MaxCamDis = (float)_query.GetDouble("C2_MaxCamDis");
            C2_RaceUILPX = (float)_query.GetDouble("C2_RaceUILPX");
            C2_RaceUILPY = (float)_query.GetDouble("C2_RaceUILPY");
            C2_RaceUILPZ = (float)_query.GetDouble("C2_RaceUILPZ");
            C2_RaceUILSX = (float)_query.GetDouble("C2_RaceUILSX");
            C2_RaceUILSY = (float)_query.GetDouble("C2_RaceUILSY");
            C2_RaceUILSZ = (float)_query.GetDouble("C2_RaceUILSZ");
            C2_RaceUIRPX = (float)_query.GetDouble("C2_RaceUIRPX");
            C2_RaceUIRPY = (float)_query.GetDouble("C2_RaceUIRPY");
            C2_RaceUIRPZ = (float)_query.GetDouble("C2_RaceUIRPZ");
            C2_RaceUIRSX = (float)_query.GetDouble("C2_RaceUIRSX");
            C2_RaceUIRSY = (float)_query.GetDouble("C2_RaceUIRSY");
            C2_RaceUIRSZ = (float)_query.GetDouble("C2_RaceUIRSZ");
            // The C3 reads follow the same 28-column sequence as C1 and C2. A column added to the
            // table needs its own line here as well as a property and a constructor parameter.
            C3_PositionX = (float)_query.GetDouble("C3_PositionX");
            C3_PositionY = (float)_query.GetDouble("C3_PositionY");
            C3_PositionZ = (float)_query.GetDouble("C3_PositionZ");
            C3_RotationX = (float)_query.GetDouble("C3_RotationX");
            C3_RotationY = (float)_query.GetDouble("C3_RotationY");
            C3_RotationZ = (float)_query.GetDouble("C3_RotationZ");
            C3_UIFOV = (float)_query.GetDouble("C3_UIFOV");
            C3_OrigianlFOV = (float)_query.GetDouble("C3_OrigianlFOV");
            C3_AddFieldofViewCam = (float)_query.GetDouble("C3_AddFieldofViewCam");
            C3_TurnSpeed = (float)_query.GetDouble("C3_TurnSpeed");
            C3_RollSpeed = (float)_query.GetDouble("C3_RollSpeed");
            C3_SpinTurnLimit = (float)_query.GetDouble("C3_SpinTurnLimit");
            C3_RollLimit = (float)_query.GetDouble("C3_RollLimit");
            C3_TargetVelocityLowerLimit = (float)_query.GetDouble("C3_TargetVelocityLowerLimit");
            C3_MinCamDis = (float)_query.GetDouble("C3_MinCamDis");
            C3_MaxCamDis = (float)_query.GetDouble("C3_MaxCamDis");
            C3_RaceUILPX = (float)_query.GetDouble("C3_RaceUILPX");
            C3_RaceUILPY = (float)_query.GetDouble("C3_RaceUILPY");
            C3_RaceUILPZ = (float)_query.GetDouble("C3_RaceUILPZ");
            C3_RaceUILSX = (float)_query.GetDouble("C3_RaceUILSX");
            C3_RaceUILSY = (float)_query.GetDouble("C3_RaceUILSY");
            C3_RaceUILSZ = (float)_query.GetDouble("C3_RaceUILSZ");
            C3_RaceUIRPX = (float)_query.GetDouble("C3_RaceUIRPX");
            C3_RaceUIRPY = (float)_query.GetDouble("C3_RaceUIRPY");
            C3_RaceUIRPZ = (float)_query.GetDouble("C3_RaceUIRPZ");
            C3_RaceUIRSX = (float)_query.GetDouble("C3_RaceUIRSX");
            C3_RaceUIRSY = (float)_query.GetDouble("C3_RaceUIRSY");
            C3_RaceUIRSZ = (float)_query.GetDouble("C3_RaceUIRSZ");
        }


        /// <summary>
        /// Static factory that returns a new, empty instance typed as AData on every call. Its
        /// values stay at zero until OnSetData runs.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_CarBodyCameraTable();
        }

        public override Type GetKey1Type()
        {
            // GetType on an int always yields System.Int32, whatever the value. The result is
            // therefore the same even on an empty instance where ID is still 0.
            return ID.GetType();
        }
    }
}
