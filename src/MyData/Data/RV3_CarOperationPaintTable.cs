/*
 * Holds one row of a paint table: an integer ID, a prefab string, an InGameUse integer and ten
 * colour strings. A row is either made blank through GetInstance or the parameterless constructor
 * and then filled from a SQLite query row by OnSetData, or built whole by the full constructor. ID
 * is the single key, and GetKey1Type reports its type.
 */
using UnityEngine;

namespace MyData.Data
{
    public class RV3_CarOperationPaintTable : ASingleKeyData
    {
        /// <summary>
        /// Leaves ID and InGameUse at 0 and every string at null until OnSetData fills them.
        /// </summary>
        public RV3_CarOperationPaintTable()
        {
        }

        /// <summary>
        /// Sets all thirteen values in one step with no query needed, each parameter going into the
        /// property of the same name.
        /// </summary>
        public RV3_CarOperationPaintTable(int ID, string OperationPrefab, int InGameUse, string OperationColor1,
            string OperationColor2, string OperationColor3, string OperationColor4, string OperationColor5,
            string OperationColor6, string OperationColor7, string OperationColor8, string OperationColor9,
            string OperationColor10)
        {
            this.ID = ID;
            this.OperationPrefab = OperationPrefab;
            this.InGameUse = InGameUse;
            this.OperationColor1 = OperationColor1;
            this.OperationColor2 = OperationColor2;
            this.OperationColor3 = OperationColor3;
            this.OperationColor4 = OperationColor4;
            this.OperationColor5 = OperationColor5;
            this.OperationColor6 = OperationColor6;
            this.OperationColor7 = OperationColor7;
            this.OperationColor8 = OperationColor8;
            this.OperationColor9 = OperationColor9;
            this.OperationColor10 = OperationColor10;
        }

        /// <summary>
        /// Private setters mean values change only through the constructors or OnSetData.
        /// </summary>
        public int ID { get; private set; }

        public string OperationPrefab { get; private set; }

        public int InGameUse { get; private set; }

        public string OperationColor1 { get; private set; }

        public string OperationColor2 { get; private set; }

        public string OperationColor3 { get; private set; }

        public string OperationColor4 { get; private set; }

        public string OperationColor5 { get; private set; }

        public string OperationColor6 { get; private set; }

        public string OperationColor7 { get; private set; }

        public string OperationColor8 { get; private set; }

        public string OperationColor9 { get; private set; }

        public string OperationColor10 { get; private set; }

        protected override void OnSetData(SQLiteQuery _query)
        {
            // Each value is read by a column name that matches its property name, so renaming a
            // column in the table means renaming the string here too.
            ID = _query.GetInteger("ID");
            OperationPrefab = _query.GetString("OperationPrefab");
            InGameUse = _query.GetInteger("InGameUse");
            OperationColor1 = _query.GetString("OperationColor1");
            OperationColor2 = _query.GetString("OperationColor2");
            OperationColor3 = _query.GetString("OperationColor3");
            OperationColor4 = _query.GetString("OperationColor4");
            OperationColor5 = _query.GetString("OperationColor5");
            OperationColor6 = _query.GetString("OperationColor6");
            OperationColor7 = _query.GetString("OperationColor7");
            OperationColor8 = _query.GetString("OperationColor8");
            OperationColor9 = _query.GetString("OperationColor9");
            OperationColor10 = _query.GetString("OperationColor10");
        }

        /// <summary>
        /// Returns a blank row typed as the base AData, ready to be filled by OnSetData.
        /// </summary>
        public static AData GetInstance()
        {
            return new RV3_CarOperationPaintTable();
        }

        public override System.Type GetKey1Type()
        {
            // Reports the key type from ID's runtime type, which is always System.Int32 whatever
            // ID holds, even 0 before loading.
            return ID.GetType();
        }
    }
}
