/*
 * Holds one row of an event challenge table. Compared with the daily challenge row, it adds two
 * selector ints, a limit number and a stage ID. A record is built either from values by the full
 * constructor or blank by GetInstance and then filled by OnSetData from an SQLiteQuery row. The
 * key is the int ID.
 */
using UnityEngine;
namespace MyData.Data
{
    public class RV3_EventChallangeTable : ASingleKeyData
    {
        public RV3_EventChallangeTable()
        {
        }
        /// <summary>
        /// Fifteen parameters map one for one, in order, onto the properties of the same name,
        /// ending with two reward slots that each hold a type, an item ID and a count.
        /// </summary>
        public RV3_EventChallangeTable(
            int ID
            , eChallangeType ECType
            , int ECTitle
            , int ECText
            , int ECTypeSelect1
            , int ECTypeSelect2
            , int ECCount
            , int ECLimitNum
            , int StageID
            , eRewardType RewardType1
            , int RewardItemID1
            , int RewardCount1
            , eRewardType RewardType2
            , int RewardItemID2
            , int RewardCount2
            )
        {
            this.ID = ID;
            this.ECType = ECType;
            this.ECTitle = ECTitle;
            this.ECText = ECText;
            // ECTypeSelect1 and ECTypeSelect2 are stored as plain ints beside ECType; nothing here
            // ties their range to the chosen challenge type.
            this.ECTypeSelect1 = ECTypeSelect1;
            this.ECTypeSelect2 = ECTypeSelect2;
            this.ECCount = ECCount;
            // ECLimitNum and StageID are stored exactly as given. No check here compares
            // ECLimitNum with ECCount.
            this.ECLimitNum = ECLimitNum;
            this.StageID = StageID;
            this.RewardType1 = RewardType1;
            this.RewardItemID1 = RewardItemID1;
            this.RewardCount1 = RewardCount1;
            this.RewardType2 = RewardType2;
            this.RewardItemID2 = RewardItemID2;
            this.RewardCount2 = RewardCount2;
        }

        public int ID { get; private set; }
        public eChallangeType ECType { get; private set; }
        public int ECTitle { get; private set; }
        public int ECText { get; private set; }
        public int ECTypeSelect1 { get; private set; }
        public int ECTypeSelect2 { get; private set; }
        public int ECCount { get; private set; }
        public int ECLimitNum { get; private set; }
        public int StageID { get; private set; }
        public eRewardType RewardType1 { get; private set; }
        public int RewardItemID1 { get; private set; }
        public int RewardCount1 { get; private set; }
        public eRewardType RewardType2 { get; private set; }
        public int RewardItemID2 { get; private set; }
        public int RewardCount2 { get; private set; }

        /// <summary>
        /// Every column is read as an integer by its exact name. ECType and both reward types are
        /// cast to enums without validation, so a stored code that matches no member is kept as a
        /// number.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            ECType =  (eChallangeType)_query.GetInteger("ECType");
            ECTitle = _query.GetInteger("ECTitle");
            ECText = _query.GetInteger("ECText");
            ECTypeSelect1 = _query.GetInteger("ECTypeSelect1");
            ECTypeSelect2 = _query.GetInteger("ECTypeSelect2");
            ECCount = _query.GetInteger("ECCount");
            ECLimitNum = _query.GetInteger("ECLimitNum");
            StageID = _query.GetInteger("StageID");
            RewardType1 =  (eRewardType)_query.GetInteger("RewardType1");
            RewardItemID1 = _query.GetInteger("RewardItemID1");
            RewardCount1 = _query.GetInteger("RewardCount1");
            RewardType2 =  (eRewardType)_query.GetInteger("RewardType2");
            RewardItemID2 = _query.GetInteger("RewardItemID2");
            RewardCount2 = _query.GetInteger("RewardCount2");
        }

        /// <summary>
        /// Hides the base static GetInstance with `new`; the blank record it returns has all values
        /// 0 until OnSetData runs.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_EventChallangeTable();
        }

        public override System.Type GetKey1Type()
        {
            // Returns System.Int32 because ID is an int.
            return ID.GetType();
        }
    }
}
