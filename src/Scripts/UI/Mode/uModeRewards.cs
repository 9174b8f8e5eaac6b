/*
 * Draws one Grand Prix reward row, a rank with an ordinal suffix in large bold type and the BP
 * reward amount.
 */
using UnityEngine;

namespace UISystem.Mode
{
	using Revolt3;

	public class uModeRewards : MonoBehaviour
	{
		[SerializeField] private uBoldLabel blabRank_ = null;
		[SerializeField] private uWidgetWithLabel wwlItem_ = null;

		public void Set(int _rank, int _rewardBp)
		{
			// Rank 1 gets ST and rank 2 gets ND. Every other rank takes the RD suffix.
			if (_rank == 1) {
				string rankNum = Values.MakeString(_rank.ToString(), Constants.STR.ST);
				blabRank_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, rankNum, 3f);
			} else if (_rank == 2) {
				string rankNum = Values.MakeString(_rank.ToString(), Constants.STR.ND);
				blabRank_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, rankNum, 3f);
			} else {
				string rankNum = Values.MakeString(_rank.ToString(), Constants.STR.RD);
				blabRank_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, rankNum, 3f);
			}
			// Centering runs after the text is set so that it measures the new content.
			blabRank_.SetAlignCenter();
			// "#,0" prints zero as "0" and adds group separators, for example 1500 becomes
			// "1,500".
			wwlItem_.text_ = _rewardBp.ToString ("#,0");
		}
	}
}
