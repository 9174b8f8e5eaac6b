/*
 * Holds one row of a level-up table, keyed by ID alone through ASingleKeyData. GetInstance builds
 * an empty record, AData.SetData passes it a query row, and OnSetData fills the eleven properties
 * by column name. GetKey1Type reports the key type. The private setters mean values are set only
 * by the constructor or by OnSetData.
 */
using System;
using System.Text;
using UnityEngine;
using MyData;

namespace MyData.Data
{
	public class RV3_UserLevelUpTable : ASingleKeyData 
	{
		public RV3_UserLevelUpTable() {}
		public RV3_UserLevelUpTable(int ID, string Desc, int Level, int NextEXP, int TotalEXP, eRewardType RewardType, int RewardValue, int OpenChapter, eOpenSystemType OpenSystem, int AddBattery, int ClearOpenQuest) {
			this.ID = ID;
			this.Desc = Desc;
			this.Level = Level;
			this.NextEXP = NextEXP;
			this.TotalEXP = TotalEXP;
			this.RewardType = RewardType;
			this.RewardValue = RewardValue;
			this.OpenChapter = OpenChapter;
			this.OpenSystem = OpenSystem;
			this.AddBattery = AddBattery;
			this.ClearOpenQuest = ClearOpenQuest;
		}
		
		/// <summary>
		/// ID
        /// </summary>
		public int ID
		{
			get;
			private set;
		}

		/// <summary>
		/// Desc
        /// </summary>
		public string Desc
		{
			get;
			private set;
		}

		/// <summary>
		/// 레벨
        /// </summary>
		public int Level
		{
			get;
			private set;
		}

		/// <summary>
		/// 다음 경험치
        /// </summary>
		public int NextEXP
		{
			get;
			private set;
		}

		/// <summary>
		/// 누적 경험치
        /// </summary>
		public int TotalEXP
		{
			get;
			private set;
		}

		/// <summary>
		/// 보상 타입
        /// </summary>
		public eRewardType RewardType
		{
			get;
			private set;
		}

		/// <summary>
		/// 보상 값
        /// </summary>
		public int RewardValue
		{
			get;
			private set;
		}

		/// <summary>
		/// 열리는 챕터
        /// </summary>
		public int OpenChapter
		{
			get;
			private set;
		}

		/// <summary>
		/// 오픈 시스템
        /// </summary>
		public eOpenSystemType OpenSystem
		{
			get;
			private set;
		}

		/// <summary>
		/// 베터리 증가
        /// </summary>
		public int AddBattery
		{
			get;
			private set;
		}

		/// <summary>
		/// 해당 퀘스트 클리어시 열림
        /// </summary>
		public int ClearOpenQuest
		{
			get;
			private set;
		}
		
		/// <summary>
		/// RewardType and OpenSystem are stored as integers and cast to their enums without a range
		/// check; Desc is the only column read as text.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			this.ID = _query.GetInteger("ID");
			this.Desc = _query.GetString("Desc");
			this.Level = _query.GetInteger("Level");
			this.NextEXP = _query.GetInteger("NextEXP");
			this.TotalEXP = _query.GetInteger("TotalEXP");
			this.RewardType = (eRewardType) _query.GetInteger("RewardType");
			this.RewardValue = _query.GetInteger("RewardValue");
			this.OpenChapter = _query.GetInteger("OpenChapter");
			this.OpenSystem = (eOpenSystemType) _query.GetInteger("OpenSystem");
			this.AddBattery = _query.GetInteger("AddBattery");
			this.ClearOpenQuest = _query.GetInteger("ClearOpenQuest");
		}
		
		/// <summary>
		/// Typed as AData, so a loader can create a record without naming this class; the result
		/// holds defaults, such as 0 and a null Desc, until SetData runs.
		/// </summary>
		public static	AData	GetInstance()
		{
			return new RV3_UserLevelUpTable();
		}
		
		/// <summary>
		/// The key type comes from the int ID, so it is Int32 whether or not the record has been
		/// filled.
		/// </summary>
		public override Type GetKey1Type()
		{
			return this.ID.GetType();
		}
	}
}
