/*
 * Holds one row of an integer ID and four integer BodyColor columns. It is filled either through
 * the five-argument constructor or by OnSetData, which reads each column by name with GetInteger.
 * GetInstance supplies an empty instance, and GetKey1Type reports int.
 */
using System;

namespace MyData.Data
{
    public class RV3_CarBodyPaintTable : ASingleKeyData
    {
        public RV3_CarBodyPaintTable()
        {
        }

        public RV3_CarBodyPaintTable( int ID, int BodyColor1, int BodyColor2, int BodyColor3, int BodyColor4)
        {
            this.ID = ID;
            this.BodyColor1 = BodyColor1;
            this.BodyColor2 = BodyColor2;
            this.BodyColor3 = BodyColor3;
            this.BodyColor4 = BodyColor4;
        }

        public int ID { get; private set; }
        public int BodyColor1 { get; private set; }
        public int BodyColor2 { get; private set; }
        public int BodyColor3 { get; private set; }
        public int BodyColor4 { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // The four color values are kept as raw integers with no range check, so any stored
            // int, including 0 or a negative, is accepted.
            BodyColor1 = _query.GetInteger("BodyColor1");
            BodyColor2 = _query.GetInteger("BodyColor2");
            BodyColor3 = _query.GetInteger("BodyColor3");
            BodyColor4 = _query.GetInteger("BodyColor4");
        }


        public static AData GetInstance()
        {
            return new RV3_CarBodyPaintTable();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
