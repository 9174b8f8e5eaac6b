/*
 * Fills the daily and weekly reward previews for the player's current Grand Prix car rank, then
 * opens the full reward popup when tapped. Set remembers the mode for the two click handlers.
 */
using UnityEngine;
using Revolt3.Mode;
using MyData;
using MyData.Data;

namespace UISystem.Mode
{

	public class uRewardInfo : MonoBehaviour
	{
		private MyData.Data.eGPType mode_;
		[SerializeField] private uModeRewards[] dailyRewards_ = new uModeRewards[3];
		[SerializeField] private uModeRewards[] leaderboardRewards_ = new uModeRewards[3];

		public void Set(MyData.Data.eGPType _mode)
		{
			mode_ = _mode;
			// Every row in the table is scanned, and only rows whose rank type matches the current
			// car rank are used.
			RV3_WGPRewardTable[] tableArray = DataManager.GetRV3_WGPRewardTables();
			int dailyindex = 0;
			int leaderboardindex = 0;
			for(int i=0;i< tableArray.Length;i++)
			{
				if (tableArray [i].RankType != GPMgr.Instance.curGpxCarRank) continue;
				// A slot fills only when the row's RankStart equals the next expected rank, so
				// rows must appear in rank order. For example, rows ordered 2, 1, 3 fill only slot
				// 0, because rank 2 was passed before slot 1 was ready.
				if (dailyindex < dailyRewards_.Length 
					&& tableArray [i].RaceDayType == eRaceDayType.Daily 
					&& tableArray [i].RankStart == dailyindex+1 )
				{
					dailyRewards_ [dailyindex++].Set(tableArray [i].RankStart, tableArray [i].RewardValue1);
				}
				if (leaderboardindex < leaderboardRewards_.Length 
					&& tableArray [i].RaceDayType == eRaceDayType.Weekly 
					&& tableArray [i].RankStart == leaderboardindex + 1)
				{
					leaderboardRewards_ [leaderboardindex++].Set(tableArray [i].RankStart, tableArray [i].RewardValue1);
				}

				// Stops scanning once all slots in both arrays are filled.
				if (dailyindex >= dailyRewards_.Length && leaderboardindex >= leaderboardRewards_.Length)
				{
					break;
				}
			}
		}

		public void OnClick_Daily()
		{
			uPopupMode_Rewards.Value value = new uPopupMode_Rewards.Value (eRaceDayType.Daily, this.mode_);
			UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_MODE_REWARDS, value);
		}

		public void OnClick_RaceEnd()
		{
			uPopupMode_Rewards.Value value = new uPopupMode_Rewards.Value (eRaceDayType.Weekly, this.mode_);
			UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_MODE_REWARDS, value);
		}
	}
}
