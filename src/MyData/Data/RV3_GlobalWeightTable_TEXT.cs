/*
 * Holds one text entry of a global weight table, in which Value is a string. It is filled by the
 * full constructor or by OnSetData from an SQLiteQuery row, and is keyed by the int ID.
 */
using UnityEngine;
namespace MyData.Data
{
    public class RV3_GlobalWeightTable_TEXT : ASingleKeyData
    {
        public RV3_GlobalWeightTable_TEXT()
        {
        }
        public RV3_GlobalWeightTable_TEXT(
            int ID
            , string Desc
            , string Value
            , string Description
            )
        {
            this.ID = ID;
            this.Desc = Desc;
            this.Value = Value;
            this.Description = Description;
        }

        public int ID { get; private set; }
        public string Desc { get; private set; }
        public string Value { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// All three text columns are read with GetString. Any parsing of Value into another type
        /// is left to the caller.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            Value = _query.GetString("Value");
            Description = _query.GetString("Description");
        }

        /// <summary>
        /// Returns a blank record whose strings are null until OnSetData runs.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_GlobalWeightTable_TEXT();
        }

        public override System.Type GetKey1Type()
        {
            // Reports System.Int32, the type of ID.
            return ID.GetType();
        }
    }
}
