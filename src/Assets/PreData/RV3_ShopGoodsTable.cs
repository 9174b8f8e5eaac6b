/*
 * Maps one row of a shop-goods table onto an object with the integer key ID and seventeen further
 * columns. These cover the shop and goods types, count, price and its cost type, VIP points, a
 * monthly term, two integer markers, two rates, two store product-ID strings, a slot and two icon
 * enums. OnSetData reads each one by column name from a SQLiteQuery. Enum columns are cast from
 * integers and both rates are narrowed from double to float.
 */
using MyData.Data;

namespace MyData.Data
{
    public class RV3_ShopGoodsTable : ASingleKeyData
    {
        #region <<< BaseClass -> Create & Initialize >>>

        /// <summary>
        /// Leaves every property at its default (0, 0f, null, or enum value 0) until OnSetData
        /// runs; GetInstance depends on this.
        /// </summary>
        public RV3_ShopGoodsTable()
        {
            
        }

        /// <summary>
        /// The eighteen arguments are assigned in declaration order. Swapping two of the same type
        /// (GoodsNew and GoodsBest, or GoodsAndroidID and GoodsIOSID) still compiles, so keep the
        /// order in step with the properties.
        /// </summary>
        public RV3_ShopGoodsTable(int ID, string Desc, eShopType ShopType, eGoodsType GoodsType, int GoodsCount, eCostType GoodsPriceType, int GoodsPrice, int VIPPoint, int MonthlyTerm, int GoodsNew, int GoodsBest, float GoodsAddRate, float GoodsDiscountRate, string GoodsAndroidID, string GoodsIOSID, int GoodsSlot, eGoodsIcon GoodsIcon, eGoodsSubIcon GoodsSubIcon)
		{
			this.ID = ID;
			this.Desc = Desc;
			this.ShopType = ShopType;
			this.GoodsType = GoodsType;
			this.GoodsCount = GoodsCount;
			this.GoodsPriceType = GoodsPriceType;
			this.GoodsPrice = GoodsPrice;
			this.VIPPoint = VIPPoint;
			this.MonthlyTerm = MonthlyTerm;
			this.GoodsNew = GoodsNew;
			this.GoodsBest = GoodsBest;
			this.GoodsAddRate = GoodsAddRate;
			this.GoodsDiscountRate = GoodsDiscountRate;
			this.GoodsAndroidID = GoodsAndroidID;
			this.GoodsIOSID = GoodsIOSID;
			this.GoodsSlot = GoodsSlot;
			this.GoodsIcon = GoodsIcon;
			this.GoodsSubIcon = GoodsSubIcon;
		}

		#endregion

		#region <<< Properties >>>

		public int ID { get; private set; }
        public string Desc { get; private set; }
        public eShopType ShopType { get; private set; }
        public eGoodsType GoodsType { get; private set; }
        public int GoodsCount { get; private set; }
        public eCostType GoodsPriceType { get; private set; }
        public int GoodsPrice { get; private set; }
        public int VIPPoint { get; private set; }
        public int MonthlyTerm { get; private set; }
        /// <summary>
        /// GoodsNew and GoodsBest are plain ints read from integer columns, not bools.
        /// </summary>
        public int GoodsNew { get; private set; }
        public int GoodsBest { get; private set; }
        public float GoodsAddRate { get; private set; }
        public float GoodsDiscountRate { get; private set; }
        public string GoodsAndroidID { get; private set; }
        public string GoodsIOSID { get; private set; }
        public int GoodsSlot { get; private set; }
        public eGoodsIcon GoodsIcon { get; private set; }
        public eGoodsSubIcon GoodsSubIcon { get; private set; }

		#endregion

		#region <<< BaseClass -> Set & Get >>>

		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			Desc = _query.GetString("Desc");
			ShopType = (eShopType)_query.GetInteger("ShopType");
			GoodsType = (eGoodsType)_query.GetInteger("GoodsType");
			GoodsCount = _query.GetInteger("GoodsCount");
			// The integer is cast to eCostType without checking that it names a defined member.
			GoodsPriceType = (eCostType)_query.GetInteger("GoodsPriceType");
			GoodsPrice = _query.GetInteger("GoodsPrice");
			VIPPoint = _query.GetInteger("VIPPoint");
			MonthlyTerm = _query.GetInteger("MonthlyTerm");
			GoodsNew = _query.GetInteger("GoodsNew");
			GoodsBest = _query.GetInteger("GoodsBest");
			// Both rate columns are read as double and narrowed to float, so for example 0.15
			// becomes about 0.150000006.
			GoodsAddRate = (float)_query.GetDouble("GoodsAddRate");
			GoodsDiscountRate = (float)_query.GetDouble("GoodsDiscountRate");
			GoodsAndroidID = _query.GetString("GoodsAndroidID");
			GoodsIOSID = _query.GetString("GoodsIOSID");
			GoodsSlot = _query.GetInteger("GoodsSlot");
			GoodsIcon = (eGoodsIcon)_query.GetInteger("GoodsIcon");
			GoodsSubIcon = (eGoodsSubIcon)_query.GetInteger("GoodsSubIcon");
		}

		public static AData GetInstance()
        {
            return new RV3_ShopGoodsTable();
        }

        /// <summary>
        /// ID is an int, so this returns System.Int32 whatever its value.
        /// </summary>
        public override System.Type GetKey1Type()
        {
            return ID.GetType();
        }
        #endregion
    }
}
