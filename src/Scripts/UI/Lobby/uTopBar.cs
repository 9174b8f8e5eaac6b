/*
 * Lobby top bar. Awake hides the sale icon and the free-watch widget, sets the mail and mission
 * badges from UserData counters, and toggles two children by name. Each OnClick_ handler opens one
 * sub-UI through UIManager with a null argument.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Lobby
{
	public class uTopBar : MonoBehaviour
	{
		public uProfile 	profile_;
		public uMoneyBar 	moneyBar_;
		public uTicket 		ticketSet_;
		public uFreeWatch	freeWatch_;
		
		[SerializeField] GameObject		iconSale_;
		[SerializeField] GameObject 	iconMail_;
		[SerializeField] GameObject		iconChallenge_;

		void Awake()
		{
			SetSale(false);
			SetNewMission();
			SetNewMail();
			if(freeWatch_ != null) freeWatch_.gameObject.SetActive(false);

			// FindChild searches direct children by exact name. A missing or renamed child returns
			// null here and throws when SetActive is called.
			transform.FindChild("[11] BG_Center").gameObject.SetActive(true);
			transform.FindChild("with_moregames").gameObject.SetActive(false);
		}

		public void SetSale(bool _sale)
		{
			iconSale_.SetActive(_sale);
		}

		public void SetNewMail()
		{
			iconMail_.SetActive(GameManager.Instance.UserData.newMailCount_ > 0);
		}
		public void SetNewMission()
		{
            // The challenge badge shows when either the daily counter or the challenge counter is
            // positive.
            iconChallenge_.SetActive(GameManager.Instance.UserData.newDailyCount_ > 0 || GameManager.Instance.UserData.newChallengeCount_ > 0);
		}
		

		public void OnClick_Shop()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_MAIN, null);
		}

		public void OnClick_Option()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_OPTION, null);
		}

		public void OnClick_Notice()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MAIL, null);
		}

		public void OnClick_Profile()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MYINFO, null);
		}

		public void OnClick_Challenge()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYMISSION, null);
		}

		public void OnClick_Inven()
		{
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY, null);
		}

		public void OnClick_MoreGames()
		{
			// The popup opens only inside the callback passed to ReqMoreGamesInfo, so it waits
			// until that request reports back.
			RV3Tools.ReqMoreGamesInfo(()=>
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MOREGAMES, null);
			});
		}
	}
}
