/*
 * Holds one row of control-paint settings: an integer ID, a ControlPrefab string, an InGameUse
 * integer and ten ControlColor strings. It is filled through the constructor or by OnSetData,
 * which reads every column by the property's name. GetInstance gives an empty instance to fill,
 * and GetKey1Type reports int from ID.
 */
using System;
using System.Text;

namespace MyData.Data
{
    public class RV3_CarControlPaintTable : ASingleKeyData
    {
        public RV3_CarControlPaintTable()
        {
        }

        /// <summary>
        /// After ID, ControlPrefab and InGameUse come ten string color parameters in numeric order.
        /// Because they share one type, misordered arguments still compile and land in the wrong
        /// ControlColor slot.
        /// </summary>
        public RV3_CarControlPaintTable( int ID, string ControlPrefab, int InGameUse, string ControlColor1, string ControlColor2, string ControlColor3, string ControlColor4, string ControlColor5, string ControlColor6, string ControlColor7, string ControlColor8, string ControlColor9, string ControlColor10)
        {
            this.ID = ID;
            this.ControlPrefab = ControlPrefab;
            this.InGameUse = InGameUse;
            this.ControlColor1 = ControlColor1;
            this.ControlColor2 = ControlColor2;
            this.ControlColor3 = ControlColor3;
            this.ControlColor4 = ControlColor4;
            this.ControlColor5 = ControlColor5;
            this.ControlColor6 = ControlColor6;
            this.ControlColor7 = ControlColor7;
            this.ControlColor8 = ControlColor8;
            this.ControlColor9 = ControlColor9;
            this.ControlColor10 = ControlColor10;
        }

        public int ID { get; private set; }
        public string ControlPrefab { get; private set; }
        public int InGameUse { get; private set; }
        public string ControlColor1 { get; private set; }
        public string ControlColor2 { get; private set; }
        public string ControlColor3 { get; private set; }
        public string ControlColor4 { get; private set; }
        public string ControlColor5 { get; private set; }
        public string ControlColor6 { get; private set; }
        public string ControlColor7 { get; private set; }
        public string ControlColor8 { get; private set; }
        public string ControlColor9 { get; private set; }
        public string ControlColor10 { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            ControlPrefab = _query.GetString("ControlPrefab");
            // InGameUse is kept as a raw integer, and nothing here maps it to true or false, so
            // any value, not only 0 or 1, is stored as read.
            InGameUse = _query.GetInteger("InGameUse");
            // The ten color strings are stored as read, without parsing. Each is read on its own
            // line, so adding an eleventh needs a property, a constructor parameter and a line
            // here.
            ControlColor1 = _query.GetString("ControlColor1");
            ControlColor2 = _query.GetString("ControlColor2");
            ControlColor3 = _query.GetString("ControlColor3");
            ControlColor4 = _query.GetString("ControlColor4");
            ControlColor5 = _query.GetString("ControlColor5");
            ControlColor6 = _query.GetString("ControlColor6");
            ControlColor7 = _query.GetString("ControlColor7");
            ControlColor8 = _query.GetString("ControlColor8");
            ControlColor9 = _query.GetString("ControlColor9");
            ControlColor10 = _query.GetString("ControlColor10");
        }


        public static AData GetInstance()
        {
            return new RV3_CarControlPaintTable();
        }

        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
