/*
 * Maps one row of a sale-package table onto an object with a single integer key, ID. A row is
 * built in one of two ways. The full constructor takes its arguments in the same order as the
 * properties. Otherwise GetInstance creates an empty instance and the base class hands a
 * SQLiteQuery to OnSetData, which reads each column by its name. On the way in, the EventType
 * integer is cast to eSaleEventType and the two price doubles are narrowed to float.
 */
using MyData.Data;

namespace MyData.Data
{
    public class RV3_SalePackageTable : ASingleKeyData
    {
        #region <<< BaseClass -> Create & Initialize >>>

        /// <summary>
        /// Leaves every property at its default (0, 0f, null, or the eSaleEventType member with
        /// value 0) until OnSetData fills it; GetInstance relies on this empty state.
        /// </summary>
        public RV3_SalePackageTable()
        {
            
        }

        /// <summary>
        /// Arguments are assigned one-to-one in declaration order; several neighbours share a type
        /// (the coin, gem and Bp ints), so swapping two of them still compiles and silently stores
        /// the wrong values.
        /// </summary>
        public RV3_SalePackageTable(int ID, string PackageName, int PackageNumber, string PackageDesc, int CarPackIndex, string BannerName, eSaleEventType EventType, string SaleValue, int OriginalValueCoin, int OriginalValueGem, int OriginalValueBp, float OriginalValuePrice, int SaleValueCoin, int SaleValueGem, int SaleValueBp, float SalelValuePrice)
		{
			this.ID = ID;
			this.PackageName = PackageName;
			this.PackageNumber = PackageNumber;
			this.PackageDesc = PackageDesc;
			this.CarPackIndex = CarPackIndex;
			this.BannerName = BannerName;
			this.EventType = EventType;
			this.SaleValue = SaleValue;
			this.OriginalValueCoin = OriginalValueCoin;
			this.OriginalValueGem = OriginalValueGem;
			this.OriginalValueBp = OriginalValueBp;
			this.OriginalValuePrice = OriginalValuePrice;
			this.SaleValueCoin = SaleValueCoin;
			this.SaleValueGem = SaleValueGem;
			this.SaleValueBp = SaleValueBp;
			this.SalelValuePrice = SalelValuePrice;
		}

		#endregion

		#region <<< Properties >>>

		/// <summary>
		/// Private setters mean only the constructors and OnSetData can change a row once it
		/// exists.
		/// </summary>
		public int ID { get; private set; }
        public string PackageName { get; private set; }
        public int PackageNumber { get; private set; }
        public string PackageDesc { get; private set; }
        public int CarPackIndex { get; private set; }
        public string BannerName { get; private set; }
        public eSaleEventType EventType { get; private set; }
        public string SaleValue { get; private set; }
        public int OriginalValueCoin { get; private set; }
        public int OriginalValueGem { get; private set; }
        public int OriginalValueBp { get; private set; }
        public float OriginalValuePrice { get; private set; }
        public int SaleValueCoin { get; private set; }
        public int SaleValueGem { get; private set; }
        public int SaleValueBp { get; private set; }
        public float SalelValuePrice { get; private set; }

		#endregion

		#region <<< BaseClass -> Set & Get >>>

		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			PackageName = _query.GetString("PackageName");
			PackageNumber = _query.GetInteger("PackageNumber");
			PackageDesc = _query.GetString("PackageDesc");
			CarPackIndex = _query.GetInteger("CarPackIndex");
			BannerName = _query.GetString("BannerName");
			// The cast does not validate, so a stored number with no matching eSaleEventType
			// member is kept unchanged.
			EventType = (eSaleEventType)_query.GetInteger("EventType");
			SaleValue = _query.GetString("SaleValue");
			OriginalValueCoin = _query.GetInteger("OriginalValueCoin");
			OriginalValueGem = _query.GetInteger("OriginalValueGem");
			OriginalValueBp = _query.GetInteger("OriginalValueBp");
			// GetDouble yields a double that is narrowed to float here, so for example 4.99
			// becomes the nearest float, about 4.9899998.
			OriginalValuePrice = (float)_query.GetDouble("OriginalValuePrice");
			SaleValueCoin = _query.GetInteger("SaleValueCoin");
			SaleValueGem = _query.GetInteger("SaleValueGem");
			SaleValueBp = _query.GetInteger("SaleValueBp");
			SalelValuePrice = (float)_query.GetDouble("SalelValuePrice");
		}

		public static AData GetInstance()
        {
            return new RV3_SalePackageTable();
        }

        /// <summary>
        /// Always reports System.Int32, because GetType on a boxed int returns that type whatever
        /// value ID holds.
        /// </summary>
        public override System.Type GetKey1Type()
        {
            return ID.GetType();
        }
        #endregion
    }
}
