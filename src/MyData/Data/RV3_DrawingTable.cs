/*
 * Holds one row of a drawing table. The row has a level span, two group IDs, free-drawing limits,
 * and a price type and amount for a basic draw and for a bundle. A record is built either directly
 * through the full constructor or blank through GetInstance and then filled by OnSetData from an
 * SQLiteQuery row. Its key is the int ID.
 */
using UnityEngine;
namespace MyData.Data
{
    /// <summary>
    /// All properties have private setters, so values are fixed after the constructor or OnSetData
    /// has run.
    /// </summary>
    public class RV3_DrawingTable : ASingleKeyData
    {
        public RV3_DrawingTable()
        {
        }
        public RV3_DrawingTable(
            int ID
            , string Desc
            , eDrawingType DrawingType
            , int StartLevel
            , int EndLevel
            , int RandomGroupID
            , int FixRandomGroupID
            , int FreeDrawingTime
            , int FreeDrawingDailyCount
            , eCostType BasicDrawingPriceType
            , int BaiscDrawingPrice
            , eCostType BundleDrawingPriceType
            , int BundleDrawingCount
            , int BundleDrawingPrice
            )
        {
            // Parameters are assigned one for one to properties of the same name.
            // BaiscDrawingPrice is spelled the same way in the parameter, the property and the
            // column string, so renaming one means renaming all three.
            this.ID = ID;
            this.Desc = Desc;
            this.DrawingType = DrawingType;
            this.StartLevel = StartLevel;
            this.EndLevel = EndLevel;
            this.RandomGroupID = RandomGroupID;
            this.FixRandomGroupID = FixRandomGroupID;
            this.FreeDrawingTime = FreeDrawingTime;
            this.FreeDrawingDailyCount = FreeDrawingDailyCount;
            this.BasicDrawingPriceType = BasicDrawingPriceType;
            this.BaiscDrawingPrice = BaiscDrawingPrice;
            this.BundleDrawingPriceType = BundleDrawingPriceType;
            this.BundleDrawingCount = BundleDrawingCount;
            this.BundleDrawingPrice = BundleDrawingPrice;
        }

        public int ID { get; private set; }
        public string Desc { get; private set; }
        public eDrawingType DrawingType { get; private set; }
        /// <summary>
        /// StartLevel and EndLevel are stored as read; nothing here checks that StartLevel is not
        /// above EndLevel.
        /// </summary>
        public int StartLevel { get; private set; }
        public int EndLevel { get; private set; }
        public int RandomGroupID { get; private set; }
        public int FixRandomGroupID { get; private set; }
        public int FreeDrawingTime { get; private set; }
        public int FreeDrawingDailyCount { get; private set; }
        /// <summary>
        /// Each price is split into an eCostType that says what is paid and an int amount. The
        /// bundle adds BundleDrawingCount as a separate value beside its price.
        /// </summary>
        public eCostType BasicDrawingPriceType { get; private set; }
        public int BaiscDrawingPrice { get; private set; }
        public eCostType BundleDrawingPriceType { get; private set; }
        public int BundleDrawingCount { get; private set; }
        public int BundleDrawingPrice { get; private set; }

        /// <summary>
        /// Desc is the only text column; the other thirteen are integers, three of them cast to
        /// enums without validation. For example, a stored BasicDrawingPriceType of 2 becomes
        /// (eCostType)2 whether or not a member has that value.
        /// </summary>
        protected override void OnSetData(SQLiteQuery _query)
        {
            ID = _query.GetInteger("ID");
            Desc = _query.GetString("Desc");
            DrawingType =  (eDrawingType)_query.GetInteger("DrawingType");
            StartLevel = _query.GetInteger("StartLevel");
            EndLevel = _query.GetInteger("EndLevel");
            RandomGroupID = _query.GetInteger("RandomGroupID");
            FixRandomGroupID = _query.GetInteger("FixRandomGroupID");
            FreeDrawingTime = _query.GetInteger("FreeDrawingTime");
            FreeDrawingDailyCount = _query.GetInteger("FreeDrawingDailyCount");
            BasicDrawingPriceType =  (eCostType)_query.GetInteger("BasicDrawingPriceType");
            BaiscDrawingPrice = _query.GetInteger("BaiscDrawingPrice");
            BundleDrawingPriceType =  (eCostType)_query.GetInteger("BundleDrawingPriceType");
            BundleDrawingCount = _query.GetInteger("BundleDrawingCount");
            BundleDrawingPrice = _query.GetInteger("BundleDrawingPrice");
        }

        /// <summary>
        /// Returns a fresh blank record; its ints are 0 and Desc is null until OnSetData fills
        /// them.
        /// </summary>
        public static new AData GetInstance()
        {
            return new RV3_DrawingTable();
        }

        public override System.Type GetKey1Type()
        {
            // Returns System.Int32 because ID is declared int, whatever its value.
            return ID.GetType();
        }
    }
}
