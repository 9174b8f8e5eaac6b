/*
 * Drives a singleton exit menu that shows either a normal panel or a panel linking to another
 * game. curObjMenu_ records which panel SetActive, ToggleActivation and activeSelf act on, and
 * Awake starts it on the normal panel, hidden. Event_CancelBtn closes whichever panel is open.
 * When no panel is open and the more-games option is on in the lobby, it fetches rewarded info and
 * initialises the manager in turn before choosing a panel.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
	public class uExitMenu : MonoBehaviour
	{
		public static uExitMenu Instance;
		[SerializeField] private GameObject objMenuNormal_;
		[SerializeField] private GameObject objMenuMoreGames_;

		// Represents the currently visible one of the above two
		private GameObject curObjMenu_;


		/// <summary>
		/// While false, Event_CancelBtn always opens the normal panel and Awake adds no
		/// MoreGamesManager.
		/// </summary>
		private bool _MOREGAMES_ENABLED = false;

		public bool activeSelf
		{
			get
			{
				return curObjMenu_.activeSelf;
			}
		}

		void Awake()
		{
			Instance = this;

			curObjMenu_ = objMenuNormal_;
			SetActive(false);

			if (_MOREGAMES_ENABLED)
			{
				gameObject.AddComponent<MoreGamesManager>();
			}
		}


		public void OnClick_Continue()
		{
			SetActive(false);
		}

		public void OnClick_Exit()
		{
			GameManager.Instance.Exit();
		}


		public void SetActive(bool _active)
		{
			curObjMenu_.SetActive(_active);
		}

		public void ToggleActivation()
		{
			curObjMenu_.SetActive(!curObjMenu_.activeSelf);
		}

		public void Event_CancelBtn()
		{
			if (curObjMenu_.activeSelf) //if already open ,quit.
			{
				SetActive(false);
			}
			else
			{
				if (_MOREGAMES_ENABLED == false || RV3Tools.IsInLobby() == false)
				{
					curObjMenu_ = objMenuNormal_;
					SetActive(true);
				}
				else if (GameManager.Instance.UserData.MoreGamesRewardedList.Count == 0)
				{
					// With an empty rewarded list, the info is requested first and the list setup
					// runs in its callback.
					RV3Tools.ReqMoreGamesInfo(() =>
					{
						TryInitMoregamesList();
					});
				}
				else
				{
					TryInitMoregamesList();
				}
			}
		}

		private void TryInitMoregamesList()
		{
			if (MoreGamesManager.Instance.bInitialized == false)
			{
				MoreGamesManager.Instance.Init(() =>
					{
						TryShowRandomLink();
					});
			}
			else
			{
				TryShowRandomLink();
			}
		}

		private void TryShowRandomLink()
		{
			// Once every linked game is rewarded, the normal panel is shown instead.
			if (MoreGamesManager.Instance.IsAllRewarded())
			{
				curObjMenu_ = objMenuNormal_;
				SetActive(true);
			}
			else
			{
				int gameId = MoreGamesManager.Instance.GetRandomGameID(false);
				// Switching curObjMenu_ here makes the next cancel press close the more-games
				// panel.
				curObjMenu_ = objMenuMoreGames_;

				SetActive(true);
				objMenuMoreGames_.GetComponent<uMoreGamesItem_Base>().Set(gameId);

			}
		}

		public void OnClickMoreGamesLink()
		{
			// Forwards the click to the item set up in TryShowRandomLink, then hides the current
			// panel.
			objMenuMoreGames_.GetComponent<uMoreGamesItem_Base>().OnClick();
			SetActive(false);
		}
	}
}
