/*
 * Holds one row of a daily challenge table. The parameterless constructor makes a blank record
 * that OnSetData fills column by column from an SQLiteQuery, and the full constructor builds the
 * same record straight from values. GetKey1Type reports the type of ID as the key type.
 */
using UnityEngine;
namespace MyData.Data
{
    /// <summary>
    /// Every property has a private setter, so once built a record changes only through OnSetData.
    /// </summary>
    public class RV3_DailyChallangeTable : ASingleKeyData
    {
        public RV3_DailyChallangeTable()
        {
        }
        public RV3_DailyChallangeTable(
            int ID
            , eChallangeType DCType
            , int DCTitle
            , int DCText
            , int DCCount
            , eRewardType RewardType1
            , int RewardItemID1
            , int RewardCount1
            , eRewardType RewardType2
            , int RewardItemID2
            , int RewardCount2
            )
        {
            this.ID = ID;
            this.DCType = DCType;
            this.DCTitle = DCTitle;
            this.DCText = DCText;
            this.DCCount = DCCount;
            this.RewardType1 = RewardType1;
            this.RewardItemID1 = RewardItemID1;
            this.RewardCount1 = RewardCount1;
            this.RewardType2 = RewardType2;
            this.RewardItemID2 = RewardItemID2;
            this.RewardCount2 = RewardCount2;
        }

        public int ID { get; private set; }
        public eChallangeType DCType { get; private set; }
        public int DCTitle { get; private set; }
        public int DCText { get; private set; }
        public int DCCount { get; private set; }
        public eRewardType RewardType1 { get; private set; }
        public int RewardItemID1 { get; private set; }
        public int RewardCount1 { get; private set; }
        public eRewardType RewardType2 { get; private set; }
        public int RewardItemID2 { get; private set; }
        public int RewardCount2 { get; private set; }

        /// <summary>
        /// Each column is read by the exact name string shown. The integer codes for DCType and
        /// both reward types are cast to their enums without a range check, so a stored value that
        /// matches no member is kept as that raw number.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            DCType =  (eChallangeType)_query.GetInteger("DCType");
            DCTitle = _query.GetInteger("DCTitle");
            DCText = _query.GetInteger("DCText");
            DCCount = _query.GetInteger("DCCount");
            RewardType1 =  (eRewardType)_query.GetInteger("RewardType1");
            RewardItemID1 = _query.GetInteger("RewardItemID1");
            RewardCount1 = _query.GetInteger("RewardCount1");
            RewardType2 =  (eRewardType)_query.GetInteger("RewardType2");
            RewardItemID2 = _query.GetInteger("RewardItemID2");
            RewardCount2 = _query.GetInteger("RewardCount2");
        }

        /// <summary>
        /// `new` hides the base class's static GetInstance rather than overriding it, so this
        /// version is reached only through this type. The record it returns holds defaults (0 and
        /// enum value 0) until OnSetData runs.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_DailyChallangeTable();
        }

        public override System.Type GetKey1Type()
        {
            // ID is an int, so this yields System.Int32 whatever value ID holds, even on a blank
            // record.
            return ID.GetType();
        }
    }
}
