namespace MyData.Data
{
	/// <summary>
	/// 트랙 테이블
	/// [RV3_TrackTable]
	/// </summary>
	public class RV3_TrackTable : ASingleKeyData
	{
		/// <summary>
		/// Fields stay at zero or null until OnSetData runs.
		/// </summary>
		public RV3_TrackTable() {}

		public RV3_TrackTable(int ID, string Desc, eMapNameType MapName, eTrackLengthType TrackLength, eDirectionType Direction, eTrackType TrackType, string TrackImage, float MinimapImageWidth, float MinimapImageHeight, float RealMapStartX, float RealMapStartZ, float RealMapEndX, float RealMapEndZ)
		{
			this.ID = ID;
			this.Desc = Desc;
			this.MapName = MapName;
			this.TrackLength = TrackLength;
			this.Direction = Direction;
			this.TrackType = TrackType;
			this.TrackImage = TrackImage;
			this.MinimapImageWidth = MinimapImageWidth;
			this.MinimapImageHeight = MinimapImageHeight;
			this.RealMapStartX = RealMapStartX;
			this.RealMapStartZ = RealMapStartZ;
			this.RealMapEndX = RealMapEndX;
			this.RealMapEndZ = RealMapEndZ;
		}

		/// <summary>
		/// 고유번호
		/// [int]
		/// MapID
		/// </summary>
		public int ID { get; private set; }

		/// <summary>
		/// 참조용
		/// [string]
		/// </summary>
		public string Desc { get; private set; }

		/// <summary>
		/// 맵이름
		/// [eMapNameType]
		/// </summary>
		public eMapNameType MapName { get; private set; }

		/// <summary>
		/// 트랙길이 타입
		/// [eTrackLengthType]
		/// </summary>
		public eTrackLengthType TrackLength { get; private set; }

		/// <summary>
		/// 로테이션 방향 타입
		/// [eDirectionType]
		/// </summary>
		public eDirectionType Direction { get; private set; }

		/// <summary>
		/// 트랙종류
		/// [eTrackType]
		/// </summary>
		public eTrackType TrackType { get; private set; }

		/// <summary>
		/// 맵 이미지
		/// [string]
		/// </summary>
		public string TrackImage { get; private set; }

		/// <summary>
		/// 미니맵 이미지 넓이
		/// [float]
		/// </summary>
		public float MinimapImageWidth { get; private set; }

		/// <summary>
		/// 미니맵 이미지 높이
		/// [float]
		/// </summary>
		public float MinimapImageHeight { get; private set; }

		/// <summary>
		/// [실제 트랙 상 좌표] 트랙 시작점X좌표
		/// [float]
		/// </summary>
		public float RealMapStartX { get; private set; }

		/// <summary>
		/// [실제 트랙 상 좌표] 트랙 시작점Z좌표
		/// [float]
		/// </summary>
		public float RealMapStartZ { get; private set; }

		/// <summary>
		/// [실제 트랙 상 좌표] 트랙 끝점X좌표
		/// [float]
		/// </summary>
		public float RealMapEndX { get; private set; }

		/// <summary>
		/// [실제 트랙 상 좌표] 트랙 끝점Z좌표
		/// [float]
		/// </summary>
		public float RealMapEndZ { get; private set; }

		/// <summary>
		/// The enum columns are unchecked casts, so an unknown integer survives as an undefined
		/// enum value.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			ID = _query.GetInteger("ID");
			Desc = _query.GetString("Desc");
			MapName = (eMapNameType)_query.GetInteger("MapName");
			TrackLength = (eTrackLengthType)_query.GetInteger("TrackLength");
			Direction = (eDirectionType)_query.GetInteger("Direction");
			TrackType = (eTrackType)_query.GetInteger("TrackType");
			TrackImage = _query.GetString("TrackImage");
			// Read as double and narrowed to float, keeping about seven significant digits; e.g.
			// 1234.56789 becomes about 1234.5679.
			MinimapImageWidth = (float)_query.GetDouble("MinimapImageWidth");
			MinimapImageHeight = (float)_query.GetDouble("MinimapImageHeight");
			// Start and end points are stored as X/Z pairs only; no Y value is kept.
			RealMapStartX = (float)_query.GetDouble("RealMapStartX");
			RealMapStartZ = (float)_query.GetDouble("RealMapStartZ");
			RealMapEndX = (float)_query.GetDouble("RealMapEndX");
			RealMapEndZ = (float)_query.GetDouble("RealMapEndZ");
		}

		public static AData GetInstance()
		{
			return new RV3_TrackTable();
		}


		#region ASingleKeyData Methods

		/// <summary>
		/// typeof(int) whether or not data has been loaded.
		/// </summary>
		public override System.Type GetKey1Type()
		{
			return ID.GetType();
		}

		#endregion
	}
}
