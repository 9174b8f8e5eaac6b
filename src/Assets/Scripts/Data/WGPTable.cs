/*
 * Holds one table row keyed by ID through ASingleKeyData, with a RankType enum and eight integer
 * columns, ID included. GetInstance makes an empty record, and AData.SetData then calls OnSetData
 * to copy the nine columns into the properties by name.
 */
using System;
using UnityEngine;
using MyData;

namespace MyData.Data
{
	public class RV3_WGPTable : ASingleKeyData 
	{
		public RV3_WGPTable() {}
		public RV3_WGPTable(int ID, eCarRankType RankType, int TrackNum, int TrackTime, int TrackID, int TrackStringID, int Lab, int MaxTime, int AICarGroupID) {
			this.ID = ID;
			this.RankType = RankType;
			this.TrackNum = TrackNum;
			this.TrackTime = TrackTime;
			this.TrackID = TrackID;
			this.TrackStringID = TrackStringID;
			this.Lab = Lab;
			this.MaxTime = MaxTime;
			this.AICarGroupID = AICarGroupID;
		}
		
		/// <summary>
		/// ID
        /// </summary>
		public int ID
		{
			get;
			private set;
		}
		
		public eCarRankType RankType
		{
			get;
			private set;
		}
		
		public int TrackNum
		{
			get;
			private set;
		}
		
		public int TrackTime
		{
			get;
			private set;
		}
		
		public int TrackID
		{
			get;
			private set;
		}
		
		public int TrackStringID
		{
			get;
			private set;
		}
		
		public int Lab
		{
			get;
			private set;
		}
		
		public int MaxTime
		{
			get;
			private set;
		}
		
		public int AICarGroupID
		{
			get;
			private set;
		}
		
		protected override void OnSetData(SQLiteQuery _query)
		{
			// RankType is the only enum column and is cast from its stored integer; every other
			// column is read straight as an integer.
			this.ID = _query.GetInteger("ID");
			this.RankType = (eCarRankType) _query.GetInteger("RankType");
			this.TrackNum = _query.GetInteger("TrackNum");
			this.TrackTime = _query.GetInteger("TrackTime");
			this.TrackID = _query.GetInteger("TrackID");
			this.TrackStringID = _query.GetInteger("TrackStringID");
			this.Lab = _query.GetInteger("Lab");
			this.MaxTime = _query.GetInteger("MaxTime");
			this.AICarGroupID = _query.GetInteger("AICarGroupID");
		}
		
		/// <summary>
		/// Typed as AData, so a loader can create a record without naming this class; its values
		/// stay at zero until SetData runs.
		/// </summary>
		public static	AData	GetInstance()
		{
			return new RV3_WGPTable();
		}
		
		/// <summary>
		/// The key type comes from the int ID, so it is Int32 even before the record is filled.
		/// </summary>
		public override Type GetKey1Type()
		{
			return this.ID.GetType();
		}
	}
}
