/*
 * Shows a prompt to recharge a game mode's entry resource and sends the purchase. OnOpen stores
 * the Value and calls Set. Set fills the title, message, cost icon and price, either from the
 * mode's entry-resource table (SubType_ 0) or from the player's remaining limit buys (LIMIT with a
 * nonzero SubType_), and picks the Continue or Confirm button set. OnClick_Continue checks the
 * cost locally and sends a request, and ReceiveBatteryCharge applies the server response and
 * closes the popup. EnterTable_ is filled by Set and read by OnClick_Continue, so the popup must
 * be opened through OnOpen before any click.
 */
using MyData.Data;
using Revolt3;
using System.Collections;
using UISystem;
using UnityEngine;
using STR = Revolt3.Constants.STR;

namespace UISystem
{
	public class uTicketCharge : SubUIBase
	{
		
		[SerializeField]
		private UILabel Label_Msg;

		[SerializeField]
		private uWidgetWithLabel wwlPrice_;

		[SerializeField]
		private UISprite icon_;

		public UILabel Label_Title_Tickets_Refresh;

		public enum CostType
		{
			XP,
			GEM,
			COIN,
		}

		public GameObject objBtnSet_Continue;
		public GameObject objBtnSet_Confirm;

		/// <summary>
		/// Open parameters. SubType_ 0 selects the mode's standard recharge. With LIMIT, any other
		/// value is the campaign key passed to GetCampaignClearBuyCount and SendBuyLimitTicket.
		/// </summary>
		public class Value : UIValueBase
		{
			public eGameMode GameMode_;

			public int SubType_;

			public Value(eGameMode _eGameMode, int _SubType = 0)
			{
				GameMode_ = _eGameMode;
				SubType_ = _SubType;
			}
		}

		private Value Value_;
		/// <summary>
		/// Assigned only on the SubType_ 0 path of Set. If a table lookup fails there, it stays
		/// null and OnClick_Continue returns without doing anything.
		/// </summary>
		private RV3_EnterResourceTable EnterTable_;
		private void OnDestroy()
		{
			EnterTable_ = null;
		}

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_MSGBOX_TICKETS_REFRESH;
		}

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			// A cast rather than "as", so passing another UIValueBase subtype throws
			// InvalidCastException before Set runs.
			Value_ = (Value)_value;
			Set();
			return base.OnOpen(_value);
		}

		public void Set()
		{
			// A nonzero SubType_ with any mode other than LIMIT matches neither branch, so the
			// prefab keeps its default texts and buttons.
			if (Value_.SubType_ == 0)//기본
			{
				RV3_ModeTable NormalStageInfo_ = DataManager.GetRV3_ModeTable((int)Value_.GameMode_);
				if (NormalStageInfo_ == null)
				{
					return;
				}
				EnterTable_ = DataManager.GetRV3_EnterResourceTable(NormalStageInfo_.ERType);

				if (EnterTable_ == null)
				{
					return;
				}

				SetButton(true);
				// MAIN and LIMIT share the battery texts and WGP uses the ticket texts. Every
				// other mode falls through to the token texts.
				if (Value_.GameMode_ == eGameMode.MAIN)
				{
					if (Label_Title_Tickets_Refresh)
					{
						Label_Title_Tickets_Refresh.text = STR.BATTERYS_REFRESH;
					}
					Label_Msg.text = STR.Mgr_BatterysRefresh;
				}
				else if (Value_.GameMode_ == eGameMode.LIMIT)
				{
					if (Label_Title_Tickets_Refresh)
					{
						Label_Title_Tickets_Refresh.text = STR.BATTERYS_REFRESH;
					}
					Label_Msg.text = STR.Mgr_BatterysRefresh;
				}
				else if (Value_.GameMode_ == eGameMode.WGP)
				{
					if (Label_Title_Tickets_Refresh)
					{
						Label_Title_Tickets_Refresh.text = STR.TICKETS_REFRESH;
					}
					Label_Msg.text = STR.Mgr_TicketsRefresh;
				}
				else
				{
					if (Label_Title_Tickets_Refresh)
					{
						Label_Title_Tickets_Refresh.text = STR.TOKENS_REFRESH;
					}
					Label_Msg.text = STR.Mgr_TokensRefresh;
				}

				// Only Gem and Coin change the sprite; any other cost type keeps whatever sprite
				// the icon already shows. The price format groups thousands, so 1500 shows as
				// "1,500" and 0 as "0".
				if (EnterTable_.ERRechargeCostType == eCostType.Gem)
				{
					icon_.spriteName = "icon-jem";
				}
				else if (EnterTable_.ERRechargeCostType == eCostType.Coin)
				{
					icon_.spriteName = "icon-coin";
				}
				wwlPrice_.text_ = EnterTable_.ERRechargeCostCount.ToString("###,##0");
			}
			else if (Value_.GameMode_ == eGameMode.LIMIT)//리미트 000 001 002 몇 층 갱신
			{
				RV3_VIPTable VipLimitData = DataManager.GetRV3_VIPTable(GameManager.Instance.UserData.Vip_level);
				int LimitCount = GameManager.Instance.UserData.GetCampaignClearBuyCount(Value_.SubType_);

				// A count of zero or less switches to the Confirm-only buttons, shows the
				// recharge-tomorrow text and hides the icon and price.
				if (LimitCount > 0)
				{
					SetButton(true);
					if (Label_Title_Tickets_Refresh)
					{
						Label_Title_Tickets_Refresh.text = STR.LIMIT_REFRESH;
					}
					Label_Msg.text = string.Format(STR.Mgr_LimitRetryRefresh, LimitCount, VipLimitData.VIPLimitRechargeCount);
					icon_.spriteName = "icon-jem";
					// The "#,0" format gives, for example, 20000 as "20,000".
					wwlPrice_.text_ = Constants.GlobalWeight_INT.LimitRecharge.ToString("#,0");
				}
				else
				{
					SetButton(false);

					if (Label_Title_Tickets_Refresh)
					{
						Label_Title_Tickets_Refresh.text = STR.LIMIT_REFRESH;
					}

					Label_Msg.text = STR.Recharge_Tomorrow;
					icon_.cachedGameObject.SetActive(false);
					wwlPrice_.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Exactly one of the two button sets is active after each call.
		/// </summary>
		void SetButton(bool _continueSet)
		{
			objBtnSet_Continue.SetActive(_continueSet);
			objBtnSet_Confirm.SetActive(!_continueSet);
		}

		public void OnClick_Continue()
		{
			if (Value_.SubType_ == 0)
			{
				if (EnterTable_ == null)
				{
					return;
				}

				// This local check only decides whether to send. The server's answer arrives in
				// ReceiveBatteryCharge.
				if (GameManager.Instance.UserData.CheckCost(EnterTable_.ERRechargeCostType, EnterTable_.ERRechargeCostCount))
				{
					NetworkManager.Instance.SendBatteryCharge(EnterTable_.ERType, ReceiveBatteryCharge);
				}
				else
				{
					// The error follows the cost type: BP and Gem have their own codes, and every
					// other type is reported as not enough gold.
					if (EnterTable_.ERRechargeCostType == eCostType.BP)
					{
						UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_BP);
					}
					else if (EnterTable_.ERRechargeCostType == eCostType.Gem)
					{
						UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
					}
					else
					{
						UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD);
					}
				}
			}
			else if (Value_.GameMode_ == eGameMode.LIMIT)
			{
				if (GameManager.Instance.UserData.CheckCost(eCostType.Gem, Constants.GlobalWeight_INT.LimitRecharge))
				{
					// The limit purchase shares the same response handler as the standard
					// recharge.
					NetworkManager.Instance.SendBuyLimitTicket(Value_.SubType_, ReceiveBatteryCharge);
				}
				else
				{
					UIManager.OpenErrorPopup(NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM);
				}
			}


		}

		public void ReceiveBatteryCharge(NetworkManager.HttpResult _err, Boomlagoon.JSON.JSONObject _json)
		{
			// On success, money, battery and single-stage data are read from the same JSON before
			// the analytics event and close. On failure, the sub UI closes first, and the error
			// popup for the result code opens once closing completes.
			if (_err.Equals(NetworkManager.HttpResult.OK))
			{
				GameManager.Instance.UserData.FromJsonObjectChangeMoney(_json);
				GameManager.Instance.UserData.FromJsonObjectBattery(_json);
				GameManager.Instance.UserData.FromJsonObjectSinglestage(_json);

				AnalyticsManager.Instance.SendEvent(Constants.Ananlytics.Category_Shop, Constants.Ananlytics.Action_Battery, Constants.Ananlytics.Label_Purchase, Constants.Ananlytics.Value_Count);

				OnBtnClose();
			}
			else
			{
				UIManager.Instance.CloseSubUI(() =>
				{
					UIManager.OpenErrorPopup(_err);
				});
			}
		}

		public void Onclick_Cancel()
		{
			OnBtnClose();
		}

	}
}
