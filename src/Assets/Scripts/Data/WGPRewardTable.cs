/*
 * Holds one row of a reward table, keyed by ID through ASingleKeyData. Each row has a rank type, a
 * race day type, a RankStart and RankEnd pair, a WGPPoint value and three reward slots, each made
 * of a type, an index and a value. GetInstance makes an empty record for a loader, and
 * AData.SetData hands it the current query row. OnSetData then copies the fifteen columns into the
 * properties by name.
 */
using System;
using UnityEngine;
using MyData;

namespace MyData.Data
{
	public class RV3_WGPRewardTable : ASingleKeyData 
	{
		public RV3_WGPRewardTable() {}
		public RV3_WGPRewardTable(int ID, eCarRankType RankType, eRaceDayType RaceDayType, int RankStart, int RankEnd, int WGPPoint, eRewardType RewardType1, int RewardIndex1, int RewardValue1, eRewardType RewardType2, int RewardIndex2, int RewardValue2, eRewardType RewardType3, int RewardIndex3, int RewardValue3) {
			this.ID = ID;
			this.RankType = RankType;
			this.RaceDayType = RaceDayType;
			this.RankStart = RankStart;
			this.RankEnd = RankEnd;
			this.WGPPoint = WGPPoint;
			this.RewardType1 = RewardType1;
			this.RewardIndex1 = RewardIndex1;
			this.RewardValue1 = RewardValue1;
			this.RewardType2 = RewardType2;
			this.RewardIndex2 = RewardIndex2;
			this.RewardValue2 = RewardValue2;
			this.RewardType3 = RewardType3;
			this.RewardIndex3 = RewardIndex3;
			this.RewardValue3 = RewardValue3;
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
		
		public eRaceDayType RaceDayType
		{
			get;
			private set;
		}
		
		public int RankStart
		{
			get;
			private set;
		}
		
		public int RankEnd
		{
			get;
			private set;
		}
		
		public int WGPPoint
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Slots 1 to 3 are parallel sets of type, index and value, and each property of slot n is
		/// read from the column with the same n suffix.
		/// </summary>
		public eRewardType RewardType1
		{
			get;
			private set;
		}
		
		public int RewardIndex1
		{
			get;
			private set;
		}
		
		public int RewardValue1
		{
			get;
			private set;
		}
		
		public eRewardType RewardType2
		{
			get;
			private set;
		}
		
		public int RewardIndex2
		{
			get;
			private set;
		}
		
		public int RewardValue2
		{
			get;
			private set;
		}
		
		public eRewardType RewardType3
		{
			get;
			private set;
		}
		
		public int RewardIndex3
		{
			get;
			private set;
		}
		
		public int RewardValue3
		{
			get;
			private set;
		}
		
		/// <summary>
		/// The enum columns, RankType, RaceDayType and the three reward types, are stored as
		/// integers and cast without checking that the number names a defined member; all other
		/// columns are read as plain integers.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			this.ID = _query.GetInteger("ID");
			this.RankType = (eCarRankType) _query.GetInteger("RankType");
			this.RaceDayType = (eRaceDayType) _query.GetInteger("RaceDayType");
			this.RankStart = _query.GetInteger("RankStart");
			this.RankEnd = _query.GetInteger("RankEnd");
			this.WGPPoint = _query.GetInteger("WGPPoint");
			this.RewardType1 = (eRewardType) _query.GetInteger("RewardType1");
			this.RewardIndex1 = _query.GetInteger("RewardIndex1");
			this.RewardValue1 = _query.GetInteger("RewardValue1");
			this.RewardType2 = (eRewardType) _query.GetInteger("RewardType2");
			this.RewardIndex2 = _query.GetInteger("RewardIndex2");
			this.RewardValue2 = _query.GetInteger("RewardValue2");
			this.RewardType3 = (eRewardType) _query.GetInteger("RewardType3");
			this.RewardIndex3 = _query.GetInteger("RewardIndex3");
			this.RewardValue3 = _query.GetInteger("RewardValue3");
		}
		
		/// <summary>
		/// Typed as AData, so a loader can create a record without naming this class; every
		/// property stays at its default until SetData runs.
		/// </summary>
		public static	AData	GetInstance()
		{
			return new RV3_WGPRewardTable();
		}
		
		/// <summary>
		/// The key type comes from the int ID, so it is Int32 even on a blank record.
		/// </summary>
		public override Type GetKey1Type()
		{
			return this.ID.GetType();
		}
	}
}
