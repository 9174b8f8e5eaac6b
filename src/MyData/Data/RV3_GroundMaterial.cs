/*
 * Holds one row of a ground material table keyed by int ID: two prefab names, a ground effect
 * type, and forty-three float tuning values. Records are built either from values by the
 * fifty-parameter constructor, or blank by GetInstance and then filled by OnSetData from an
 * SQLiteQuery row. The floats repeat in two sets, one without a prefix and one prefixed D_, and
 * each set holds SteerAngle, VelocityRate and four groups of five values.
 */
using UnityEngine;
namespace MyData.Data
{
    /// <summary>
    /// Every property has a private setter, so the record stays fixed after the constructor or
    /// OnSetData.
    /// </summary>
    public class RV3_GroundMaterial : ASingleKeyData
    {
        public RV3_GroundMaterial()
        {
        }
        /// <summary>
        /// Parameters must be passed in declaration order. Because most share the float type,
        /// swapping two of them compiles without error but silently stores values in the wrong
        /// properties.
        /// </summary>
        public RV3_GroundMaterial(
            int ID
            , string Desc
            , string FE_PrefabName
            , string BE_PrefabName
            , eGroundEffectType GroundEffectType
            , float FullTorqueRate
            , float SteerAngle
            , float VelocityRate
            , float FF_ExtremumSlip
            , float FF_ExtremumValue
            , float FF_AsymptoteSlip
            , float FF_AsymptoteValue
            , float FF_stiffness
            , float FS_ExtremumSlip
            , float FS_ExtremumValue
            , float FS_AsymptoteSlip
            , float FS_AsymptoteValue
            , float FS_Stiffness
            , float BF_ExtremumSlip
            , float BF_ExtremumValue
            , float BF_AsymptoteSlip
            , float BF_AsymptoteValue
            , float BF_stiffness
            , float BS_ExtremumSlip
            , float BS_ExtremumValue
            , float BS_AsymptoteSlip
            , float BS_AsymptoteValue
            , float BS_Stiffness
            , float D_SteerAngle
            , float D_VelocityRate
            , float D_FF_ExtremumSlip
            , float D_FF_ExtremumValue
            , float D_FF_AsymptoteSlip
            , float D_FF_AsymptoteValue
            , float D_FF_stiffness
            , float D_FS_ExtremumSlip
            , float D_FS_ExtremumValue
            , float D_FS_AsymptoteSlip
            , float D_FS_AsymptoteValue
            , float D_FS_Stiffness
            , float D_BF_ExtremumSlip
            , float D_BF_ExtremumValue
            , float D_BF_AsymptoteSlip
            , float D_BF_AsymptoteValue
            , float D_BF_stiffness
            , float D_BS_ExtremumSlip
            , float D_BS_ExtremumValue
            , float D_BS_AsymptoteSlip
            , float D_BS_AsymptoteValue
            , float D_BS_Stiffness
            )
        {
            // Each assignment copies the parameter of the same name into its property; the order
            // here follows the parameter list exactly.
            this.ID = ID;
            this.Desc = Desc;
            this.FE_PrefabName = FE_PrefabName;
            this.BE_PrefabName = BE_PrefabName;
            this.GroundEffectType = GroundEffectType;
            this.FullTorqueRate = FullTorqueRate;
            this.SteerAngle = SteerAngle;
            this.VelocityRate = VelocityRate;
            this.FF_ExtremumSlip = FF_ExtremumSlip;
            this.FF_ExtremumValue = FF_ExtremumValue;
            this.FF_AsymptoteSlip = FF_AsymptoteSlip;
            this.FF_AsymptoteValue = FF_AsymptoteValue;
            this.FF_stiffness = FF_stiffness;
            this.FS_ExtremumSlip = FS_ExtremumSlip;
            this.FS_ExtremumValue = FS_ExtremumValue;
            this.FS_AsymptoteSlip = FS_AsymptoteSlip;
            this.FS_AsymptoteValue = FS_AsymptoteValue;
            this.FS_Stiffness = FS_Stiffness;
            this.BF_ExtremumSlip = BF_ExtremumSlip;
            this.BF_ExtremumValue = BF_ExtremumValue;
            this.BF_AsymptoteSlip = BF_AsymptoteSlip;
            this.BF_AsymptoteValue = BF_AsymptoteValue;
            this.BF_stiffness = BF_stiffness;
            this.BS_ExtremumSlip = BS_ExtremumSlip;
            this.BS_ExtremumValue = BS_ExtremumValue;
            this.BS_AsymptoteSlip = BS_AsymptoteSlip;
            this.BS_AsymptoteValue = BS_AsymptoteValue;
            this.BS_Stiffness = BS_Stiffness;
            this.D_SteerAngle = D_SteerAngle;
            this.D_VelocityRate = D_VelocityRate;
            this.D_FF_ExtremumSlip = D_FF_ExtremumSlip;
            this.D_FF_ExtremumValue = D_FF_ExtremumValue;
            this.D_FF_AsymptoteSlip = D_FF_AsymptoteSlip;
            this.D_FF_AsymptoteValue = D_FF_AsymptoteValue;
            this.D_FF_stiffness = D_FF_stiffness;
            this.D_FS_ExtremumSlip = D_FS_ExtremumSlip;
            this.D_FS_ExtremumValue = D_FS_ExtremumValue;
            this.D_FS_AsymptoteSlip = D_FS_AsymptoteSlip;
            this.D_FS_AsymptoteValue = D_FS_AsymptoteValue;
            this.D_FS_Stiffness = D_FS_Stiffness;
            this.D_BF_ExtremumSlip = D_BF_ExtremumSlip;
            this.D_BF_ExtremumValue = D_BF_ExtremumValue;
            this.D_BF_AsymptoteSlip = D_BF_AsymptoteSlip;
            this.D_BF_AsymptoteValue = D_BF_AsymptoteValue;
            this.D_BF_stiffness = D_BF_stiffness;
            this.D_BS_ExtremumSlip = D_BS_ExtremumSlip;
            this.D_BS_ExtremumValue = D_BS_ExtremumValue;
            this.D_BS_AsymptoteSlip = D_BS_AsymptoteSlip;
            this.D_BS_AsymptoteValue = D_BS_AsymptoteValue;
            this.D_BS_Stiffness = D_BS_Stiffness;
        }

        /// <summary>
        /// ID is the key reported by GetKey1Type.
        /// </summary>
        public int ID { get; private set; }
        public string Desc { get; private set; }
        /// <summary>
        /// FE_PrefabName and BE_PrefabName are separate string columns; they are stored as read,
        /// and nothing here loads or checks a prefab.
        /// </summary>
        public string FE_PrefabName { get; private set; }
        public string BE_PrefabName { get; private set; }
        /// <summary>
        /// GroundEffectType is kept as an enum cast from an integer column.
        /// </summary>
        public eGroundEffectType GroundEffectType { get; private set; }
        /// <summary>
        /// FullTorqueRate has no D_ counterpart; it appears only once in the row.
        /// </summary>
        public float FullTorqueRate { get; private set; }
        /// <summary>
        /// SteerAngle and VelocityRate open the unprefixed set; D_SteerAngle and D_VelocityRate
        /// open the D_ set.
        /// </summary>
        public float SteerAngle { get; private set; }
        public float VelocityRate { get; private set; }
        /// <summary>
        /// The FF_, FS_, BF_ and BS_ groups each hold ExtremumSlip, ExtremumValue, AsymptoteSlip,
        /// AsymptoteValue and a stiffness value. These five names match the five fields of Unity's
        /// WheelFrictionCurve. The group for each prefix ends with the stiffness value, spelled
        /// FF_stiffness and BF_stiffness in lower case but FS_Stiffness and BS_Stiffness in upper
        /// case.
        /// </summary>
        public float FF_ExtremumSlip { get; private set; }
        public float FF_ExtremumValue { get; private set; }
        public float FF_AsymptoteSlip { get; private set; }
        public float FF_AsymptoteValue { get; private set; }
        public float FF_stiffness { get; private set; }
        public float FS_ExtremumSlip { get; private set; }
        public float FS_ExtremumValue { get; private set; }
        public float FS_AsymptoteSlip { get; private set; }
        public float FS_AsymptoteValue { get; private set; }
        public float FS_Stiffness { get; private set; }
        public float BF_ExtremumSlip { get; private set; }
        public float BF_ExtremumValue { get; private set; }
        public float BF_AsymptoteSlip { get; private set; }
        public float BF_AsymptoteValue { get; private set; }
        public float BF_stiffness { get; private set; }
        public float BS_ExtremumSlip { get; private set; }
        public float BS_ExtremumValue { get; private set; }
        public float BS_AsymptoteSlip { get; private set; }
        public float BS_AsymptoteValue { get; private set; }
        public float BS_Stiffness { get; private set; }
        /// <summary>
        /// The D_ set repeats the same twenty-two names as the unprefixed set, down to the same
        /// stiffness casing, so any edit to one set usually needs a matching edit to the other.
        /// </summary>
        public float D_SteerAngle { get; private set; }
        public float D_VelocityRate { get; private set; }
        public float D_FF_ExtremumSlip { get; private set; }
        public float D_FF_ExtremumValue { get; private set; }
        public float D_FF_AsymptoteSlip { get; private set; }
        public float D_FF_AsymptoteValue { get; private set; }
        public float D_FF_stiffness { get; private set; }
        public float D_FS_ExtremumSlip { get; private set; }
        public float D_FS_ExtremumValue { get; private set; }
        public float D_FS_AsymptoteSlip { get; private set; }
        public float D_FS_AsymptoteValue { get; private set; }
        public float D_FS_Stiffness { get; private set; }
        public float D_BF_ExtremumSlip { get; private set; }
        public float D_BF_ExtremumValue { get; private set; }
        public float D_BF_AsymptoteSlip { get; private set; }
        public float D_BF_AsymptoteValue { get; private set; }
        public float D_BF_stiffness { get; private set; }
        public float D_BS_ExtremumSlip { get; private set; }
        public float D_BS_ExtremumValue { get; private set; }
        public float D_BS_AsymptoteSlip { get; private set; }
        public float D_BS_AsymptoteValue { get; private set; }
        public float D_BS_Stiffness { get; private set; }

        /// <summary>
        /// Reads fifty columns in the order the properties are declared. ID is read as an integer,
        /// three columns as strings, and GroundEffectType as an integer cast to its enum without a
        /// range check, so an unknown code is kept as a raw number.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            FE_PrefabName = _query.GetString("FE_PrefabName");
            BE_PrefabName = _query.GetString("BE_PrefabName");
            GroundEffectType =  (eGroundEffectType)_query.GetInteger("GroundEffectType");
            // Every tuning column is read with GetDouble and narrowed to float, so values round to
            // the nearest float. For example, a stored 0.1 becomes 0.100000001490116, and
            // magnitudes beyond float range become infinity.
            FullTorqueRate = (float)_query.GetDouble("FullTorqueRate");
            SteerAngle = (float)_query.GetDouble("SteerAngle");
            VelocityRate = (float)_query.GetDouble("VelocityRate");
            FF_ExtremumSlip = (float)_query.GetDouble("FF_ExtremumSlip");
            FF_ExtremumValue = (float)_query.GetDouble("FF_ExtremumValue");
            FF_AsymptoteSlip = (float)_query.GetDouble("FF_AsymptoteSlip");
            FF_AsymptoteValue = (float)_query.GetDouble("FF_AsymptoteValue");
            // The column strings follow the mixed stiffness casing of the properties, so a lookup
            // for these columns succeeds only if the table headers are spelled the same way.
            FF_stiffness = (float)_query.GetDouble("FF_stiffness");
            FS_ExtremumSlip = (float)_query.GetDouble("FS_ExtremumSlip");
            FS_ExtremumValue = (float)_query.GetDouble("FS_ExtremumValue");
            FS_AsymptoteSlip = (float)_query.GetDouble("FS_AsymptoteSlip");
            FS_AsymptoteValue = (float)_query.GetDouble("FS_AsymptoteValue");
            FS_Stiffness = (float)_query.GetDouble("FS_Stiffness");
            BF_ExtremumSlip = (float)_query.GetDouble("BF_ExtremumSlip");
            BF_ExtremumValue = (float)_query.GetDouble("BF_ExtremumValue");
            BF_AsymptoteSlip = (float)_query.GetDouble("BF_AsymptoteSlip");
            BF_AsymptoteValue = (float)_query.GetDouble("BF_AsymptoteValue");
            BF_stiffness = (float)_query.GetDouble("BF_stiffness");
            BS_ExtremumSlip = (float)_query.GetDouble("BS_ExtremumSlip");
            BS_ExtremumValue = (float)_query.GetDouble("BS_ExtremumValue");
            BS_AsymptoteSlip = (float)_query.GetDouble("BS_AsymptoteSlip");
            BS_AsymptoteValue = (float)_query.GetDouble("BS_AsymptoteValue");
            BS_Stiffness = (float)_query.GetDouble("BS_Stiffness");
            // From here on the columns fill the D_ set in the same order as the unprefixed set
            // above.
            D_SteerAngle = (float)_query.GetDouble("D_SteerAngle");
            D_VelocityRate = (float)_query.GetDouble("D_VelocityRate");
            D_FF_ExtremumSlip = (float)_query.GetDouble("D_FF_ExtremumSlip");
            D_FF_ExtremumValue = (float)_query.GetDouble("D_FF_ExtremumValue");
            D_FF_AsymptoteSlip = (float)_query.GetDouble("D_FF_AsymptoteSlip");
            D_FF_AsymptoteValue = (float)_query.GetDouble("D_FF_AsymptoteValue");
            D_FF_stiffness = (float)_query.GetDouble("D_FF_stiffness");
            D_FS_ExtremumSlip = (float)_query.GetDouble("D_FS_ExtremumSlip");
            D_FS_ExtremumValue = (float)_query.GetDouble("D_FS_ExtremumValue");
            D_FS_AsymptoteSlip = (float)_query.GetDouble("D_FS_AsymptoteSlip");
            D_FS_AsymptoteValue = (float)_query.GetDouble("D_FS_AsymptoteValue");
            D_FS_Stiffness = (float)_query.GetDouble("D_FS_Stiffness");
            D_BF_ExtremumSlip = (float)_query.GetDouble("D_BF_ExtremumSlip");
            D_BF_ExtremumValue = (float)_query.GetDouble("D_BF_ExtremumValue");
            D_BF_AsymptoteSlip = (float)_query.GetDouble("D_BF_AsymptoteSlip");
            D_BF_AsymptoteValue = (float)_query.GetDouble("D_BF_AsymptoteValue");
            D_BF_stiffness = (float)_query.GetDouble("D_BF_stiffness");
            D_BS_ExtremumSlip = (float)_query.GetDouble("D_BS_ExtremumSlip");
            D_BS_ExtremumValue = (float)_query.GetDouble("D_BS_ExtremumValue");
            D_BS_AsymptoteSlip = (float)_query.GetDouble("D_BS_AsymptoteSlip");
            D_BS_AsymptoteValue = (float)_query.GetDouble("D_BS_AsymptoteValue");
            D_BS_Stiffness = (float)_query.GetDouble("D_BS_Stiffness");
        }

        /// <summary>
        /// Hides the base static GetInstance with `new`; the blank record has zeros and null
        /// strings until OnSetData runs.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_GroundMaterial();
        }

        /// <summary>
        /// Reports System.Int32 because ID is an int, whatever value it holds.
        /// </summary>
        public override System.Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
