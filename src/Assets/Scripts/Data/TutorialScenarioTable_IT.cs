/*
 * Holds one dialogue line of a tutorial scenario, keyed by the pair ScenarioID and TalkID through
 * ADoubleKeyData. GetInstance makes a blank record, and AData.SetData then calls OnSetData to fill
 * every property from the current query row. GetKey1Type and GetKey2Type report the key types.
 */
using System;
using System.Text;
using UnityEngine;
using MyData;

namespace MyData.Data
{
	public class RV3_TutorialScenarioTable_IT : ADoubleKeyData 
	{
		public RV3_TutorialScenarioTable_IT() {}
		public RV3_TutorialScenarioTable_IT(int ScenarioID, int TalkID, eTalkPosition TalkPosition, eCharName CharName, int NickName, string Talk) {
			this.ScenarioID = ScenarioID;
			this.TalkID = TalkID;
			this.TalkPosition = TalkPosition;
			this.CharName = CharName;
			this.NickName = NickName;
			this.Talk = Talk;
		}
		
		/// <summary>
		/// 시나리오테이블 ID
        /// </summary>
		public int ScenarioID
		{
			get;
			private set;
		}

		/// <summary>
		/// 순서ID
        /// </summary>
		public int TalkID
		{
			get;
			private set;
		}

		/// <summary>
		/// 대사방향
        /// </summary>
		public eTalkPosition TalkPosition
		{
			get;
			private set;
		}

		/// <summary>
		/// 캐릭터이름
        /// </summary>
		public eCharName CharName
		{
			get;
			private set;
		}

		/// <summary>
		/// 캐릭터 호칭
        /// </summary>
		public int NickName
		{
			get;
			private set;
		}

		/// <summary>
		/// 대사
        /// </summary>
		public string Talk
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Reads each column by name; TalkPosition and CharName are stored as integers and cast to
		/// their enums, and the cast accepts a number that matches no enum member.
		/// </summary>
		protected override void OnSetData(SQLiteQuery _query)
		{
			this.ScenarioID = _query.GetInteger("ScenarioID");
			this.TalkID = _query.GetInteger("TalkID");
			this.TalkPosition = (eTalkPosition) _query.GetInteger("TalkPosition");
			this.CharName = (eCharName) _query.GetInteger("CharName");
			this.NickName = _query.GetInteger("NickName");
			this.Talk = _query.GetString("Talk");
		}
		
		public static	AData	GetInstance()
		{
			return new RV3_TutorialScenarioTable_IT();
		}
		
		public override Type GetKey1Type()
		{
			// Both key types come from the int properties, so they are Int32 even on a blank
			// record.
			return this.ScenarioID.GetType();
		}
		
		public override Type GetKey2Type()
		{
			return this.TalkID.GetType();
		}
	}
}
