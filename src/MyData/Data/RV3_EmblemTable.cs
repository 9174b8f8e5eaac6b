/*
 * Holds one row of an emblem table: an emblem type and image number, plus a get type with a value
 * and a condition. The record is filled either by the full constructor or by OnSetData reading an
 * SQLiteQuery row into a blank instance from GetInstance. Its key is the int ID.
 */
using UnityEngine;
namespace MyData.Data
{
    public class RV3_EmblemTable : ASingleKeyData
    {
        public RV3_EmblemTable()
        {
        }
        public RV3_EmblemTable(
            int ID
            , string Desc
            , eEmblemType EmblemType
            , int EmblemImgNum
            , eEmblemGetType EmblemGetType
            , int EmblemGetValue
            , int EmblemGetCondition
            )
        {
            this.ID = ID;
            this.Desc = Desc;
            this.EmblemType = EmblemType;
            this.EmblemImgNum = EmblemImgNum;
            this.EmblemGetType = EmblemGetType;
            this.EmblemGetValue = EmblemGetValue;
            this.EmblemGetCondition = EmblemGetCondition;
        }

        public int ID { get; private set; }
        public string Desc { get; private set; }
        public eEmblemType EmblemType { get; private set; }
        public int EmblemImgNum { get; private set; }
        public eEmblemGetType EmblemGetType { get; private set; }
        public int EmblemGetValue { get; private set; }
        public int EmblemGetCondition { get; private set; }

        /// <summary>
        /// EmblemType and EmblemGetType are cast from stored integers without any check, so unknown
        /// codes pass through unchanged; every other value except the text in Desc is a plain int.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            EmblemType =  (eEmblemType)_query.GetInteger("EmblemType");
            EmblemImgNum = _query.GetInteger("EmblemImgNum");
            EmblemGetType =  (eEmblemGetType)_query.GetInteger("EmblemGetType");
            EmblemGetValue = _query.GetInteger("EmblemGetValue");
            EmblemGetCondition = _query.GetInteger("EmblemGetCondition");
        }

        /// <summary>
        /// Hides the base static GetInstance with `new`; the new record holds defaults until
        /// OnSetData runs.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_EmblemTable();
        }

        public override System.Type GetKey1Type()
        {
            // Yields System.Int32 because ID is an int.
            return ID.GetType();
        }
    }
}
