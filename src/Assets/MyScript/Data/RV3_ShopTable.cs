namespace MyData.Data
{
	/// <summary>
	/// 상점설정
	/// [RV3_ShopTable]
	/// </summary>
	public class RV3_ShopTable : ASingleKeyData
	{
		/// <summary>
		/// Left at defaults (zero ints, null strings) until OnSetData fills it from a query row.
		/// </summary>
		public RV3_ShopTable() {}

		public RV3_ShopTable(int ID, string Desc, int ShopName, string ShopIcon, eShopType ShopType, eCostType ShopRefreshType, int ShopRefreshPrice, int ShopRefreshCount, int ShopRefreshTime1, int ShopRefreshTime2, int ShopRefreshTime3, int ShopRefreshTime4, int ShopSaleEvent)
		{
			this.ID = ID;
			this.Desc = Desc;
			this.ShopName = ShopName;
			this.ShopIcon = ShopIcon;
			this.ShopType = ShopType;
			this.ShopRefreshType = ShopRefreshType;
			this.ShopRefreshPrice = ShopRefreshPrice;
			this.ShopRefreshCount = ShopRefreshCount;
			this.ShopRefreshTime1 = ShopRefreshTime1;
			this.ShopRefreshTime2 = ShopRefreshTime2;
			this.ShopRefreshTime3 = ShopRefreshTime3;
			this.ShopRefreshTime4 = ShopRefreshTime4;
			this.ShopSaleEvent = ShopSaleEvent;
		}

		/// <summary>
		/// 고유번호
		/// [int]
		/// </summary>
		public int ID { get; private set; }

		/// <summary>
		/// 참조용
		/// [string]
		/// </summary>
		public string Desc { get; private set; }

		/// <summary>
		/// 상점명
		/// [int]
		/// StringTable.ID
		/// </summary>
		public int ShopName { get; private set; }

		/// <summary>
		/// 상점아이콘
		/// [string]
		/// </summary>
		public string ShopIcon { get; private set; }

		/// <summary>
		/// 상점 타입
		/// [eShopType]
		/// eShopType
		/// </summary>
		public eShopType ShopType { get; private set; }

		/// <summary>
		/// 상점 새로고침 비용 종류
		/// [eCostType]
		/// eCostType
		/// </summary>
		public eCostType ShopRefreshType { get; private set; }

		/// <summary>
		/// 상점 새로고침 비용
		/// [int]
		/// </summary>
		public int ShopRefreshPrice { get; private set; }

		/// <summary>
		/// 상점 새로고침 횟수
		/// [int]
		/// </summary>
		public int ShopRefreshCount { get; private set; }

		/// <summary>
		/// 상점 새로고침 시간1(초)
		/// [int]
		/// </summary>
		public int ShopRefreshTime1 { get; private set; }

		/// <summary>
		/// 상점 새로고침 시간2(초)
		/// [int]
		/// </summary>
		public int ShopRefreshTime2 { get; private set; }

		/// <summary>
		/// 상점 새로고침 시간3(초)
		/// [int]
		/// </summary>
		public int ShopRefreshTime3 { get; private set; }

		/// <summary>
		/// 상점 새로고침 시간4(초)
		/// [int]
		/// </summary>
		public int ShopRefreshTime4 { get; private set; }

		/// <summary>
		/// 특별 판매 이벤트
		/// [int]
		/// SaleEventID
		/// </summary>
		public int ShopSaleEvent { get; private set; }

		/// <summary>
		/// Each column name must match the table column exactly. ShopType and ShopRefreshType are
		/// plain casts, so an integer with no matching enum member is kept as is rather than
		/// rejected.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			Desc = _query.GetString("Desc");
			ShopName = _query.GetInteger("ShopName");
			ShopIcon = _query.GetString("ShopIcon");
			ShopType = (eShopType)_query.GetInteger("ShopType");
			ShopRefreshType = (eCostType)_query.GetInteger("ShopRefreshType");
			ShopRefreshPrice = _query.GetInteger("ShopRefreshPrice");
			ShopRefreshCount = _query.GetInteger("ShopRefreshCount");
			// The four refresh times are whole seconds; e.g. 3600 is one hour.
			ShopRefreshTime1 = _query.GetInteger("ShopRefreshTime1");
			ShopRefreshTime2 = _query.GetInteger("ShopRefreshTime2");
			ShopRefreshTime3 = _query.GetInteger("ShopRefreshTime3");
			ShopRefreshTime4 = _query.GetInteger("ShopRefreshTime4");
			ShopSaleEvent = _query.GetInteger("ShopSaleEvent");
		}

		/// <summary>
		/// Factory handing back an empty row object for the loader to fill through OnSetData.
		/// </summary>
		public static AData GetInstance()
		{
			return new RV3_ShopTable();
		}


		#region ASingleKeyData Methods

		/// <summary>
		/// ID is an int, so this yields typeof(int) even before any data is set.
		/// </summary>
		public override System.Type GetKey1Type()
		{
			return ID.GetType();
		}

		#endregion
	}
}
