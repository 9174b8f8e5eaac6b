/*
 * Holds one row of a SQLite table whose single key is an integer ID, along with display, reward,
 * market, code and nation fields. OnSetData reads each column by name, and the two enum fields are
 * stored as integers in the table and cast on read. The properties have private setters, so a row
 * changes only through the parameter constructor or OnSetData.
 */
using System;
using UnityEngine;
/////////////////////////////////////////////////////
/// Descriptionw : 광고 보상 테이블
/////////////////////////////////////////////////////

namespace MyData.Data
{
    public class RV3_ADTable : ASingleKeyData
    {
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public RV3_ADTable(){}

        /// <summary>
        /// 파라메터 생성자
        /// </summary>
        public RV3_ADTable(int ID, int StringID, string ImageName, int RewardGem, eMarketType MarketType, string Code, eNationGroup NationGroup, string QuitImage)
        {
            this.ID = ID;
            this.StringID = StringID;
            this.ImageName = ImageName;
            this.RewardGem = RewardGem;
            this.MarketType = MarketType;
            this.Code = Code;
            this.NationGroup = NationGroup;
            this.QuitImage = QuitImage;
        }

        public int ID { get; private set; }
        public int StringID { get; private set; }
        public string ImageName { get; private set; }
        public int RewardGem { get; private set; }
        public eMarketType MarketType { get; private set; }
        public string Code { get; private set; }
        public eNationGroup NationGroup { get; private set; }
        public string QuitImage { get; private set; }
        /// <summary>
        /// Column names here must match the table exactly; an integer with no matching enum member
        /// is kept as that raw value after the cast.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID   = _query.GetInteger("ID");
            StringID = _query.GetInteger("StringID");
            ImageName = _query.GetString("ImageName");
            RewardGem = _query.GetInteger("RewardGem");
            MarketType = (eMarketType)_query.GetInteger("MarketType");
            Code = _query.GetString("Code");
            NationGroup = (eNationGroup)_query.GetInteger("NationGroup");
            QuitImage = _query.GetString("QuitImage");
        }
        public static AData GetInstance()
        {
            return new RV3_ADTable();
        }
        /// <summary>
        /// ID is an int, so this always returns System.Int32, even before any data is loaded.
        /// </summary>
        public override Type GetKey1Type()
        {
            return ID.GetType();
        }
    }
}
