namespace MyData.Data
{
	/// <summary>
	/// 팁 테이블
	/// [RV3_TipTable]
	/// </summary>
	public class RV3_TipTable : ASingleKeyData
	{
		public RV3_TipTable() {}

		public RV3_TipTable(int ID, string Desc, int TipStringID)
		{
			this.ID = ID;
			this.Desc = Desc;
			this.TipStringID = TipStringID;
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
		/// 스트링테이블 번호
		/// [int]
		/// StringTable.ID
		/// </summary>
		public int TipStringID { get; private set; }

		/// <summary>
		/// Column names must match the table. TipStringID stays a raw int key into the string
		/// table.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			Desc = _query.GetString("Desc");
			TipStringID = _query.GetInteger("TipStringID");
		}

		public static AData GetInstance()
		{
			return new RV3_TipTable();
		}


		#region ASingleKeyData Methods

		/// <summary>
		/// Always typeof(int), even on an empty instance, since ID is a value type.
		/// </summary>
		public override System.Type GetKey1Type()
		{
			return ID.GetType();
		}

		#endregion
	}
}
