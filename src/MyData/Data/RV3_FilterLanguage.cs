/*
 * Holds one ID-keyed text entry that OnSetData reads from the FilterLanguage column, or that the
 * full constructor sets directly.
 */
using UnityEngine;
namespace MyData.Data
{
    public class RV3_FilterLanguage : ASingleKeyData
    {
        public RV3_FilterLanguage()
        {
        }
        public RV3_FilterLanguage(
            int ID
            , string FilterLanguage
            )
        {
            this.ID = ID;
            this.FilterLanguage = FilterLanguage;
        }

        public int ID { get; private set; }
        public string FilterLanguage { get; private set; }

        /// <summary>
        /// FilterLanguage is taken as a whole string; nothing here splits it up.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            FilterLanguage = _query.GetString("FilterLanguage");
        }

        public static new AData GetInstance()
        {
            return new RV3_FilterLanguage();
        }

        /// <summary>
        /// Reports System.Int32, the type of ID.
        /// </summary>
        public override System.Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
