/*
 * Shows the season position and season points for the daily or weekly Grand Prix. The values come
 * from GPMgr's IGPInfo_ or WGPInfo_. Other modes leave both labels unchanged.
 */
using UnityEngine;
using Revolt3.Mode;


namespace UISystem.Mode
{
	
	public class uModeInfo : MonoBehaviour
	{
		[SerializeField]
		private UILabel labValueSeasonPos_;
		[SerializeField]
		private UILabel labValueSeasonP_;
		
		public void Set(MyData.Data.eGPType _mode)
		{
			if (_mode == MyData.Data.eGPType.DGP) {
				// A season position of -1 shows as "-". Any other value gets group separators
				// through "N0", for example 12345 becomes "12,345" in an English culture.
				if (GPMgr.Instance.IGPInfo_.SeasonPos == -1)
				{
					labValueSeasonPos_.text = "-";
				}
				else
				{
	                labValueSeasonPos_.text = GPMgr.Instance.IGPInfo_.SeasonPos.ToString ("N0");
				}
	            // Points are always formatted, including zero.
	            labValueSeasonP_.text = GPMgr.Instance.IGPInfo_.SeasonP.ToString ("N0");
			} else if (_mode == MyData.Data.eGPType.WGP) {
				if (GPMgr.Instance.WGPInfo_.SeasonPos == -1)
				{
					labValueSeasonPos_.text = "-";
				}
				else
				{
	                labValueSeasonPos_.text = GPMgr.Instance.WGPInfo_.SeasonPos.ToString ("N0");
				}
	            labValueSeasonP_.text = GPMgr.Instance.WGPInfo_.SeasonP.ToString ("N0");
            }
        }
    }
}
