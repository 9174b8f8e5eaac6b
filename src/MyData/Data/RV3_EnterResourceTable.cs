/*
 * Holds one row of an entry resource table. Each row covers one ticket type: its maximum count,
 * how and how fast it recharges, and what a paid recharge costs. Unlike the other tables, the key
 * is the eTicketType in ERType rather than an int ID. Records come from the full constructor or
 * from OnSetData filling a blank GetInstance result.
 */
using UnityEngine;
namespace MyData.Data
{
    /// <summary>
    /// There is no ID column here; ERType is both the first column and the key.
    /// </summary>
    public class RV3_EnterResourceTable : ASingleKeyData
    {
        public RV3_EnterResourceTable()
        {
        }
        public RV3_EnterResourceTable(
            eTicketType ERType
            , string Desc
            , int ERMaxCount
            , eERRechargeType ERRechargeType
            , int ERRechargeTime
            , int ERRechargeCount
            , eCostType ERRechargeCostType
            , int ERRechargeCostIndex
            , int ERRechargeCostCount
            , int BuyERRechargeCount
            )
        {
            this.ERType = ERType;
            this.Desc = Desc;
            this.ERMaxCount = ERMaxCount;
            this.ERRechargeType = ERRechargeType;
            // ERRechargeTime and ERRechargeCount are kept as separate ints. The code shows only
            // that they are stored, not how they combine or in what unit.
            this.ERRechargeTime = ERRechargeTime;
            this.ERRechargeCount = ERRechargeCount;
            // A paid recharge is described by three values: an eCostType, an index and a count.
            this.ERRechargeCostType = ERRechargeCostType;
            this.ERRechargeCostIndex = ERRechargeCostIndex;
            this.ERRechargeCostCount = ERRechargeCostCount;
            this.BuyERRechargeCount = BuyERRechargeCount;
        }

        public eTicketType ERType { get; private set; }
        public string Desc { get; private set; }
        public int ERMaxCount { get; private set; }
        public eERRechargeType ERRechargeType { get; private set; }
        public int ERRechargeTime { get; private set; }
        public int ERRechargeCount { get; private set; }
        public eCostType ERRechargeCostType { get; private set; }
        public int ERRechargeCostIndex { get; private set; }
        public int ERRechargeCostCount { get; private set; }
        public int BuyERRechargeCount { get; private set; }

        /// <summary>
        /// ERType is read first and cast from its stored integer without a range check. The other
        /// two enum columns are cast the same way, so a code with no matching member survives as a
        /// raw value.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ERType =  (eTicketType)_query.GetInteger("ERType");
            Desc = _query.GetString("Desc");
            ERMaxCount = _query.GetInteger("ERMaxCount");
            ERRechargeType =  (eERRechargeType)_query.GetInteger("ERRechargeType");
            ERRechargeTime = _query.GetInteger("ERRechargeTime");
            ERRechargeCount = _query.GetInteger("ERRechargeCount");
            ERRechargeCostType =  (eCostType)_query.GetInteger("ERRechargeCostType");
            ERRechargeCostIndex = _query.GetInteger("ERRechargeCostIndex");
            ERRechargeCostCount = _query.GetInteger("ERRechargeCostCount");
            BuyERRechargeCount = _query.GetInteger("BuyERRechargeCount");
        }

        public static new AData GetInstance()
        {
            return new RV3_EnterResourceTable();
        }

        public override System.Type GetKey1Type()
        {
            // Calling GetType on an enum value returns the enum type itself, so this reports
            // eTicketType, not System.Int32 as the int-keyed tables do. Code that compares key
            // types must expect this difference.
            return ERType.GetType();
        }
    }
}
