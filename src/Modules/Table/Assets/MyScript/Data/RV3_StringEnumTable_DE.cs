/*
 * Holds one row of a string-keyed text table. OnSetData fills it from the query's ID and Desc
 * columns, and ID is its only key.
 */
namespace MyData.Data
{
	/// <summary>
	/// 스트링테이블 [Enum계열]
	/// [RV3_StringEnumTable_DE]
	/// </summary>
	public class RV3_StringEnumTable_DE : ASingleKeyData
	{
		public RV3_StringEnumTable_DE() {}

		public RV3_StringEnumTable_DE(string ID, string Desc)
		{
			this.ID = ID;
			this.Desc = Desc;
		}

		/// <summary>
		/// 고유번호
		/// [string]
		/// </summary>
		public string ID { get; private set; }

		/// <summary>
		/// 참조용
		/// [string]
		/// </summary>
		public string Desc { get; private set; }

		protected override void OnSetData(SQLiteQuery _query)
		{
			// Both columns are read by name as strings, so the ID column stays text and is never
			// parsed as a number.
			ID = _query.GetString("ID");
			Desc = _query.GetString("Desc");
		}

		public static AData GetInstance()
		{
			return new RV3_StringEnumTable_DE();
		}


		#region ASingleKeyData Methods

		public override System.Type GetKey1Type()
		{
			// Needs ID to be set first: on a blank instance from GetInstance, ID is null and
			// calling GetType throws NullReferenceException.
			return ID.GetType();
		}

		#endregion
	}
}
