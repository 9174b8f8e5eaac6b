/*
 * Displays one season rank reward row. Start fills the fixed TOP title. Set writes the rank text,
 * the reward amount and a description from a rank reward table row.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;
using MyData.Data;

namespace Revolt3.UI.Multi
{	
	/// <summary>
	/// 시즌 보상 항목
	/// </summary>
	public class RewardSeasonItem : MonoBehaviour
	{
		/// <summary>
		/// " TOP "
		/// </summary>
		public UILabel Label_Title_TOP;

		/// <summary>
		/// Rank
		/// </summary>
		public UILabel Label_Rank;
		
		/// <summary>
		/// Rank String
		/// </summary>
		public UILabel Label_Rank_String;
		
		/// <summary>
		/// BP 양
		/// </summary>
		public UILabel Label_BP;
		
		/// <summary>
		/// 설명
		/// </summary>
		public UILabel Label_Desc;

		/// <summary>
		/// The title is set once on Start, apart from Set, so it is filled even if Set is never
		/// called.
		/// </summary>
		void Start ()
		{
			SetText();
		}

		void SetText()
		{
			// A missing title label is allowed; the other labels in Set are not checked.
			if (Label_Title_TOP)
				Label_Title_TOP.text = GameManager.GetString(Constants.STR.TOP);
		}

		/// <param name="_Table"></param>
		public void Set(RV3_MultiplayRankRewardTable _Table)
		{
			int _valueTemp = _Table.RankStart;

			// Only RankStart picks the case. Ranks 1 to 3 get a single number with an ordinal
			// suffix, and every other start shows a range.
			switch (_valueTemp)
			{
				case 1:
					Label_Rank.text = "1";
					Label_Rank_String.text = Constants.STR.ST;
					break;
				case 2:
					Label_Rank.text = "2";
					Label_Rank_String.text = Constants.STR.ND;
					break;
				case 3:
					Label_Rank.text = "3";
					Label_Rank_String.text = Constants.STR.RD;
					break;
				default:
					// For RankStart 4 and RankEnd 1000 this shows "4 ~ 1,000". The "###,##0"
					// format adds group separators and always keeps at least one digit.
					Label_Rank.text = string.Format("{0} ~ {1}", _Table.RankStart.ToString("###,##0"), _Table.RankEnd.ToString("###,##0"));
					Label_Rank_String.text = string.Empty;
					break;
			}

			// BP 양
			if (Label_BP)
				Label_BP.text = _Table.RankRewardValue.ToString("###,##0");

			// 설명
			if (Label_Desc)
				Label_Desc.text = string.Format(GameManager.GetString(Constants.STR.Qualify_within_the_top), _Table.RankEnd.ToString("###,##0"));
		}

	}
}
