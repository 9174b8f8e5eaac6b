/*
 * Holds one integer entry of a global weight table: an int Value with two separate text columns,
 * Desc and Description. It is filled by the full constructor or by OnSetData from an SQLiteQuery
 * row, and is keyed by the int ID.
 */
using UnityEngine;
namespace MyData.Data
{
    public class RV3_GlobalWeightTable_INT : ASingleKeyData
    {
        public RV3_GlobalWeightTable_INT()
        {
        }
        public RV3_GlobalWeightTable_INT(
            int ID
            , string Desc
            , int Value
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
        public int Value { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// Value is read with GetInteger, unlike the REAL variant, which reads a double, and the
        /// TEXT variant, which reads a string.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            Value = _query.GetInteger("Value");
            Description = _query.GetString("Description");
        }

        /// <summary>
        /// Returns a blank record whose Value is 0 until data is set.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_GlobalWeightTable_INT();
        }

        public override System.Type GetKey1Type()
        {
            // Reports System.Int32, the type of ID.
            return ID.GetType();
        }
    }
}
