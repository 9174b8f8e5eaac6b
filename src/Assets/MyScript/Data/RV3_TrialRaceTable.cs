namespace MyData.Data
{
	/// <summary>
	/// 도전과제 점수
	/// [RV3_TrialRaceTable]
	/// </summary>
	public class RV3_TrialRaceTable : ASingleKeyData
	{
		/// <summary>
		/// All fields are zero until filled by OnSetData or the other constructor.
		/// </summary>
		public RV3_TrialRaceTable() {}

		public RV3_TrialRaceTable(int ID, int CarEnable, int CarJointID1, int MapID1, int MapID2, int MapID3, int MapID4, int MapID5)
		{
			this.ID = ID;
			this.CarEnable = CarEnable;
			this.CarJointID1 = CarJointID1;
			this.MapID1 = MapID1;
			this.MapID2 = MapID2;
			this.MapID3 = MapID3;
			this.MapID4 = MapID4;
			this.MapID5 = MapID5;
		}

		/// <summary>
		/// 고유번호
		/// [int]
		/// </summary>
		public int ID { get; private set; }

		/// <summary>
		/// 차량 사용 여부
		/// [int]
		/// </summary>
		public int CarEnable { get; private set; }

		/// <summary>
		/// 차량ID
		/// [int]
		/// CarID
		/// </summary>
		public int CarJointID1 { get; private set; }

		/// <summary>
		/// 맵ID
		/// [int]
		/// MapID
		/// </summary>
		public int MapID1 { get; private set; }

		/// <summary>
		/// 맵ID
		/// [int]
		/// MapID
		/// </summary>
		public int MapID2 { get; private set; }

		/// <summary>
		/// 맵ID
		/// [int]
		/// MapID
		/// </summary>
		public int MapID3 { get; private set; }

		/// <summary>
		/// 맵ID
		/// [int]
		/// MapID
		/// </summary>
		public int MapID4 { get; private set; }

		/// <summary>
		/// 맵ID
		/// [int]
		/// MapID
		/// </summary>
		public int MapID5 { get; private set; }

		/// <summary>
		/// CarEnable is read as an int, not a bool, so any stored value passes through unchanged.
		/// All five MapID columns are always read, even when a row uses fewer maps.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			CarEnable = _query.GetInteger("CarEnable");
			CarJointID1 = _query.GetInteger("CarJointID1");
			MapID1 = _query.GetInteger("MapID1");
			MapID2 = _query.GetInteger("MapID2");
			MapID3 = _query.GetInteger("MapID3");
			MapID4 = _query.GetInteger("MapID4");
			MapID5 = _query.GetInteger("MapID5");
		}

		public static AData GetInstance()
		{
			return new RV3_TrialRaceTable();
		}


		#region ASingleKeyData Methods

		/// <summary>
		/// typeof(int), valid even on an empty instance.
		/// </summary>
		public override System.Type GetKey1Type()
		{
			return ID.GetType();
		}

		#endregion
	}
}
