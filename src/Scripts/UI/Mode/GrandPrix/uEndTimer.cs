/*
 * Starts the season and day countdown timers for a Grand Prix mode. DGP takes both end times from
 * GPMgr's IGPInfo_, while WGP asks DateClass for the seconds left. Other modes leave the timers
 * untouched, and an unassigned timer is skipped.
 */
using UnityEngine;
using Revolt3.UI;
using Revolt3.Mode;

namespace UISystem.Mode.GP
{

	public class uEndTimer : MonoBehaviour
	{
		[SerializeField] private Revolt3.UI.uTimer SeasonEndTime_ = null;
		[SerializeField] private Revolt3.UI.uTimer TodayEndTime_ = null;

        public void Set(MyData.Data.eGPType _mode)
		{
			if (_mode == MyData.Data.eGPType.DGP) {
				if (SeasonEndTime_ != null) {
					SeasonEndTime_.SetEndTime (GPMgr.Instance.IGPInfo_.SeasonEndTime);
				}

				if (TodayEndTime_ != null) {
					TodayEndTime_.SetEndTime (GPMgr.Instance.IGPInfo_.ToDayEndTime);
				}
			} else if (_mode == MyData.Data.eGPType.WGP) {
				if (SeasonEndTime_ != null) {
					SeasonEndTime_.SetEndTime (DateClass.GetSecUntilSeasonsEnd ());
				}

				if (TodayEndTime_ != null) {
					TodayEndTime_.SetEndTime (DateClass.GetSecUntilTodaysEnd ());
				}
			}
		}
	}
}
