/*
 * Holds one row pairing an integer ID with the string DefalutBodyColor, filled by the constructor
 * or by OnSetData from a query row; GetKey1Type reports int from ID.
 */
using System;
using System.Text;

namespace MyData.Data
{
    public class RV3_CarBodyDefaultPaintTable : ASingleKeyData
    {
        public RV3_CarBodyDefaultPaintTable()
        {
        }

        public RV3_CarBodyDefaultPaintTable( int ID, string DefalutBodyColor)
        {
            this.ID = ID;
            this.DefalutBodyColor = DefalutBodyColor;
        }

        public int ID { get; private set; }
        public string DefalutBodyColor { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            // The text is stored as read, with no parsing into a color value.
            DefalutBodyColor = _query.GetString("DefalutBodyColor");
        }


        public static AData GetInstance()
        {
            return new RV3_CarBodyDefaultPaintTable();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
