/*
 * Shows today's position and best lap time for the daily or weekly Grand Prix. Both values come
 * from GPMgr's info for the chosen mode. DGP reads IGPInfo_, and any other mode reads WGPInfo_.
 */
using UnityEngine;
using Revolt3.Mode;


namespace UISystem.Mode.GP
{
	
	public class uBottomMenu : MonoBehaviour
	{
		[SerializeField] private UILabel labValueTodayPos_ = null;
		[SerializeField] private UILabel labValueTodayBest_ = null;

		public void Set(MyData.Data.eGPType _mode)
		{
			if (_mode == MyData.Data.eGPType.DGP) {
				// A position of -1 means no position and is shown as "-".
				if (GPMgr.Instance.IGPInfo_.TodayPos == -1)
				{
					labValueTodayPos_.text = "-";
				}
				else
				{
	                labValueTodayPos_.text = GPMgr.Instance.IGPInfo_.TodayPos.ToString ("N0");
				}
				// BestLapTime is in milliseconds. For example, 83456 gives 1 minute, 23 seconds
				// and 45 hundredths, which prints as "01:23.45".
				int minutes =  GPMgr.Instance.IGPInfo_.BestLapTime / 1000 / 60;
				int seconds = GPMgr.Instance.IGPInfo_.BestLapTime/1000%60;
				int millisec = GPMgr.Instance.IGPInfo_.BestLapTime%1000/10;
	            // Only this label is null-checked; the position label is expected to be assigned.
	            if (labValueTodayBest_) labValueTodayBest_.text = string.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, millisec);
			} else {
				// Same handling as the DGP branch, with the weekly info in place of IGPInfo_.
				if (GPMgr.Instance.WGPInfo_.TodayPos == -1)
				{
					labValueTodayPos_.text = "-";
				}
				else
				{
	                labValueTodayPos_.text = GPMgr.Instance.WGPInfo_.TodayPos.ToString ("N0");
				}
				int minutes =  GPMgr.Instance.WGPInfo_.BestLapTime / 1000 / 60;
				int seconds = GPMgr.Instance.WGPInfo_.BestLapTime/1000%60;
				int millisec = GPMgr.Instance.WGPInfo_.BestLapTime%1000/10;
	            if (labValueTodayBest_) labValueTodayBest_.text = string.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, millisec);
			}
        }
    }
}
