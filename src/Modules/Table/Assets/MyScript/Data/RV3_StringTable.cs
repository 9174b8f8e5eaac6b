/*
 * Holds one row of an integer-keyed text table. OnSetData fills it from the query's ID and Desc
 * columns, and ID is the single key.
 */
namespace MyData.Data
{
	/// <summary>
	/// 스트링테이블
	/// [RV3_StringTable]
	/// </summary>
	public class RV3_StringTable : ASingleKeyData
	{
		public RV3_StringTable() {}

		public RV3_StringTable(int ID, string Desc)
		{
			this.ID = ID;
			this.Desc = Desc;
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

		protected override void OnSetData(SQLiteQuery _query)
		{
			// ID is read as an integer, while Desc comes back as text.
			ID = _query.GetInteger("ID");
			Desc = _query.GetString("Desc");
		}

		public static AData GetInstance()
		{
			return new RV3_StringTable();
		}


		#region ASingleKeyData Methods

		public override System.Type GetKey1Type()
		{
			// ID is an int, so this returns System.Int32 even on a blank instance whose ID is
			// still 0.
			return ID.GetType();
		}

		#endregion
	}
}
