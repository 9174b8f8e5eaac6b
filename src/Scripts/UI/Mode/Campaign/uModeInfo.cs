/*
 * Sets the campaign mission label from the stage's clear type. A rank goal shows the top-3 text
 * and a boss goal shows the boss-win text. Any other type leaves the label as it was. OnDestroy
 * drops the label reference through Release.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode.Campaign
{
	using Revolt3;

	public class uModeInfo : MonoBehaviour
	{
		[SerializeField] private UILabel labMission_ = null;

		public void Set(RV3_CampaignModeTable _table)
		{
			if (_table.StageClearBaseType == eStageClearType.Rank) {
				labMission_.text = Constants.STR.Mission_BossTop3;
			} else if (_table.StageClearBaseType == eStageClearType.Boss) {
				labMission_.text = Constants.STR.Mission_BossWin;
			}
		}

		/// <summary>
		/// After this runs, Set would throw on the null label, so call Release only when the view
		/// is finished.
		/// </summary>
		public void Release()
		{
			labMission_ = null;
		}

		private void OnDestroy()
		{
			Release ();
		}
	}
}
