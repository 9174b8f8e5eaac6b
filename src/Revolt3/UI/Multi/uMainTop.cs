/*
 * Shows the player's multiplayer summary (season number, current and today's BP/LP, position, race
 * count) and opens the ranking popup. Start localizes the titles and zeroes both the labels and
 * the cached values; Update then polls MultiMgr.Instance.Info_ every frame and rewrites a label
 * only when its cached copy differs, so text is rebuilt only on change.
 */
using Revolt3.Mode;
using Revolt3.Web;
using UnityEngine;
using UnityEngine.UI;
using static Revolt3.Constants;

namespace Revolt3.UI.Multi
{
	public class uMainTop : MonoBehaviour
	{
		public UILabel Label_Title_MultiplayRace;
		public UILabel Label_Title_No;
		public UILabel Label_Title_MyCurrentReward;
		public UILabel Label_Title_MyPos;
		public UILabel Label_Title_Race;
		public UILabel Label_Title_TodayReward;

		public UILabel Label_No;
		public UILabel Label_CurrentBP;
		public UILabel Label_CurrentLP;
		public UILabel Label_MyPos;
		public UILabel Label_RaceCount;
		public UILabel Label_TodayBP, Label_TodayLP;
		/// <summary>
		/// Cached copies of the last values written to the labels; Update compares each against
		/// Info_ to skip unchanged labels.
		/// </summary>
		int TodaySeasonNum_;

		int currentBP_;
		int currentLP_;
		int myPos_;
		int raceCount_;
		int todayBP_;
		int todayLP_;

		void Start()
		{
			SetTitle();

			Label_No.text = "0";
			Label_CurrentBP.text = "0";
			Label_CurrentLP.text = "0";
			Label_MyPos.text = "0";
			Label_RaceCount.text = "0";
			Label_TodayBP.text = "0";
			Label_TodayLP.text = "0";

			// Caches and labels both start at 0, so a manager value of 0 never differs and its
			// label keeps the "0" set above.
			TodaySeasonNum_ = 0;
			currentBP_ = 0;
			currentLP_ = 0;
			myPos_ = 0;
			raceCount_ = 0;
			todayBP_ = 0;
			todayLP_ = 0;
		}

		void SetTitle()
		{
			Label_Title_MultiplayRace.text = GameManager.GetString(STR.MULTIPLAYRACE);
			Label_Title_No.text = GameManager.GetString(STR.NumberNo);
			Label_Title_MyCurrentReward.text = GameManager.GetString(STR.MyCURRENTREWARD);
			Label_Title_MyPos.text = GameManager.GetString(STR.MYPOS);
			Label_Title_Race.text = GameManager.GetString(STR.Race);
			Label_Title_TodayReward.text = GameManager.GetString(STR.TODAYREWARD);
		}

		void Update()
		{
			if(TodaySeasonNum_ != MultiMgr.Instance.Info_.TodaySeasonNum)
            {
				TodaySeasonNum_ = MultiMgr.Instance.Info_.TodaySeasonNum;
				// The "0" format prints the season number without digit grouping, unlike the other
				// counters.
				Label_No.text = TodaySeasonNum_.ToString("0");
			}
				

			// "###,##0" groups thousands and always shows at least one digit, e.g. 1234567 becomes
			// "1,234,567" and 0 becomes "0".
			if (currentBP_ != MultiMgr.Instance.Info_.CurrentBP)
			{
				currentBP_ = MultiMgr.Instance.Info_.CurrentBP;
				Label_CurrentBP.text = currentBP_.ToString("###,##0");
			}

			if (currentLP_ != MultiMgr.Instance.Info_.CurrentLP)
			{
				currentLP_ = MultiMgr.Instance.Info_.CurrentLP;
				Label_CurrentLP.text = currentLP_.ToString("###,##0");
			}

			if (myPos_ != MultiMgr.Instance.Info_.MyPos)
			{
				myPos_ = MultiMgr.Instance.Info_.MyPos;
				Label_MyPos.text = myPos_.ToString("###,##0");
			}

			if (raceCount_ != MultiMgr.Instance.Info_.RaceCount)
			{
				raceCount_ = MultiMgr.Instance.Info_.RaceCount;
				Label_RaceCount.text = raceCount_.ToString("###,##0");
			}

			if (todayBP_ != MultiMgr.Instance.Info_.TodayBP)
			{
				todayBP_ = MultiMgr.Instance.Info_.TodayBP;
				Label_TodayBP.text = todayBP_.ToString("###,##0");
			}

			if (todayLP_ != MultiMgr.Instance.Info_.TodayLP)
			{
				todayLP_ = MultiMgr.Instance.Info_.TodayLP;
				Label_TodayLP.text = todayLP_.ToString("###,##0");
			}
		}

		/// <summary>
		/// Opens the ranking popup preselected to the Multi tab.
		/// </summary>
		public void OnClick_OpenRanking()
		{
			UISystem.uRankingMain.Value value = new UISystem.uRankingMain.Value(Revolt3.UI.Ranking.eTAB_TYPE.Multi);
			UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_RANKING, value);
		}
	}
}
