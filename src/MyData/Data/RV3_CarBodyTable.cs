/*
 * Holds one row of car-body settings keyed by an integer ID: a body type enum plus integer, string
 * and float columns, ending with a screen position and rotation triple and MassOffSet. It is
 * filled either through the 24-argument constructor or by OnSetData, which reads each column by
 * its property's name. OnSetData uses GetInteger for integers, GetString for strings and a
 * narrowed GetDouble for floats. GetInstance returns an empty instance for OnSetData to fill, and
 * GetKey1Type reports int.
 */
using System;
using System.Text;

namespace MyData.Data
{
    public class RV3_CarBodyTable : ASingleKeyData
    {
        public RV3_CarBodyTable()
        {
        }

        /// <summary>
        /// Mixes int, float, string and enum parameters. Neighbouring ints such as BodyStartGrade,
        /// BodyEndGrade and CarGrade, or the six Scr floats, can be swapped without a compile
        /// error, so their order must match the property list.
        /// </summary>
        public RV3_CarBodyTable( int ID, eBodyType BodyType, int BodyStartGrade, int BodyEndGrade, int CarGrade, int CarJointID, int CarBodyName, string CarBodyIcon, float DownForce, int DecalGroup, int DecalID, string WheelPrefab, string BoosterPrefab, float BodyHeight, float BodySize, int CarKitID, int CarKitValue, float ScrPosX, float ScrPosY, float ScrPosZ, float ScrRotX, float ScrRotY, float ScrRotZ, float MassOffSet)
        {
            this.ID = ID;
            this.BodyType = BodyType;
            this.BodyStartGrade = BodyStartGrade;
            this.BodyEndGrade = BodyEndGrade;
            this.CarGrade = CarGrade;
            this.CarJointID = CarJointID;
            this.CarBodyName = CarBodyName;
            this.CarBodyIcon = CarBodyIcon;
            this.DownForce = DownForce;
            this.DecalGroup = DecalGroup;
            this.DecalID = DecalID;
            this.WheelPrefab = WheelPrefab;
            this.BoosterPrefab = BoosterPrefab;
            this.BodyHeight = BodyHeight;
            this.BodySize = BodySize;
            this.CarKitID = CarKitID;
            this.CarKitValue = CarKitValue;
            this.ScrPosX = ScrPosX;
            this.ScrPosY = ScrPosY;
            this.ScrPosZ = ScrPosZ;
            this.ScrRotX = ScrRotX;
            this.ScrRotY = ScrRotY;
            this.ScrRotZ = ScrRotZ;
            this.MassOffSet = MassOffSet;
        }

        public int ID { get; private set; }
        public eBodyType BodyType { get; private set; }
        /// <summary>
        /// Nothing here ties BodyStartGrade to BodyEndGrade, so a row whose start is above its end
        /// is stored as given.
        /// </summary>
        public int BodyStartGrade { get; private set; }
        public int BodyEndGrade { get; private set; }
        public int CarGrade { get; private set; }
        public int CarJointID { get; private set; }
        public int CarBodyName { get; private set; }
        public string CarBodyIcon { get; private set; }
        public float DownForce { get; private set; }
        public int DecalGroup { get; private set; }
        public int DecalID { get; private set; }
        public string WheelPrefab { get; private set; }
        public string BoosterPrefab { get; private set; }
        public float BodyHeight { get; private set; }
        public float BodySize { get; private set; }
        public int CarKitID { get; private set; }
        public int CarKitValue { get; private set; }
        public float ScrPosX { get; private set; }
        public float ScrPosY { get; private set; }
        public float ScrPosZ { get; private set; }
        public float ScrRotX { get; private set; }
        public float ScrRotY { get; private set; }
        public float ScrRotZ { get; private set; }
        public float MassOffSet { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // Casting the integer to eBodyType does not validate it. A value with no named member,
            // say 99, is still stored and will appear as an unnamed enum value wherever BodyType
            // is used.
            BodyType = (eBodyType)_query.GetInteger("BodyType");
            BodyStartGrade = _query.GetInteger("BodyStartGrade");
            BodyEndGrade = _query.GetInteger("BodyEndGrade");
            CarGrade = _query.GetInteger("CarGrade");
            CarJointID = _query.GetInteger("CarJointID");
            // CarBodyName is read as an integer, unlike CarBodyIcon on the next line, which is
            // read as text.
            CarBodyName = _query.GetInteger("CarBodyName");
            CarBodyIcon = _query.GetString("CarBodyIcon");
            DownForce = (float)_query.GetDouble("DownForce");
            DecalGroup = _query.GetInteger("DecalGroup");
            DecalID = _query.GetInteger("DecalID");
            WheelPrefab = _query.GetString("WheelPrefab");
            BoosterPrefab = _query.GetString("BoosterPrefab");
            BodyHeight = (float)_query.GetDouble("BodyHeight");
            BodySize = (float)_query.GetDouble("BodySize");
            CarKitID = _query.GetInteger("CarKitID");
            CarKitValue = _query.GetInteger("CarKitValue");
            // Each float column is a double narrowed by the cast, so values round to float
            // precision, and magnitudes beyond the float range become infinity.
            ScrPosX = (float)_query.GetDouble("ScrPosX");
            ScrPosY = (float)_query.GetDouble("ScrPosY");
            ScrPosZ = (float)_query.GetDouble("ScrPosZ");
            ScrRotX = (float)_query.GetDouble("ScrRotX");
            ScrRotY = (float)_query.GetDouble("ScrRotY");
            ScrRotZ = (float)_query.GetDouble("ScrRotZ");
            MassOffSet = (float)_query.GetDouble("MassOffSet");
        }


        public static AData GetInstance()
        {
            return new RV3_CarBodyTable();
        }

        public override Type GetKey1Type()
        {
            // Returns typeof(int) through ID's runtime type, independent of the ID value.
            return ID.GetType();
        }
    }
}
