/*
 * Describes one row of a shop-random table with the integer key ID. Each row carries a shop type,
 * a StartLevel and EndLevel pair, and a RandomGroupID. OnSetData reads every column by name from a
 * SQLiteQuery and stores the values exactly as read.
 */
using MyData.Data;

namespace MyData.Data
{
    public class RV3_ShopRandomTable : ASingleKeyData
    {
        #region <<< BaseClass -> Create & Initialize >>>

        public RV3_ShopRandomTable()
        {
            
        }

        public RV3_ShopRandomTable(int ID, eShopType ShopType, int StartLevel, int EndLevel, int RandomGroupID)
		{
			this.ID = ID;
			this.ShopType = ShopType;
			this.StartLevel = StartLevel;
			this.EndLevel = EndLevel;
			this.RandomGroupID = RandomGroupID;
		}

		#endregion

		#region <<< Properties >>>

		public int ID { get; private set; }
        public eShopType ShopType { get; private set; }
        public int StartLevel { get; private set; }
        public int EndLevel { get; private set; }
        public int RandomGroupID { get; private set; }

		#endregion

		#region <<< BaseClass -> Set & Get >>>

		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			// The integer is cast to eShopType, the same enum that RV3_ShopGoodsTable uses for its
			// ShopType column.
			ShopType = (eShopType)_query.GetInteger("ShopType");
			StartLevel = _query.GetInteger("StartLevel");
			EndLevel = _query.GetInteger("EndLevel");
			RandomGroupID = _query.GetInteger("RandomGroupID");
		}

		public static AData GetInstance()
        {
            return new RV3_ShopRandomTable();
        }

        /// <summary>
        /// Always System.Int32, since ID is an int.
        /// </summary>
        public override System.Type GetKey1Type()
        {
            return ID.GetType();
        }
        #endregion
    }
}
