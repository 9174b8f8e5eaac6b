/*
 * Shows one way of getting an item as a row that is either selectable or locked, and opens the
 * matching shop, popup or message box when clicked. The int overload of Set stores the type and a
 * campaign-mode table key, then builds the message text and the lock state from the campaign and
 * limit-group tables. The string overload takes a ready message and lock flag instead.
 * OnClick_Item and OnClick_LockItem act on the type_ and detailCondition_ left by the last Set
 * call, so Set must run before any click.
 */
using MyData.Data;
using Revolt3;
using UnityEngine;


namespace UISystem
{
	public class uConditionItem : MonoBehaviour
	{
		[SerializeField]
		private GameObject objSelect_;

		[SerializeField]
		private GameObject objLock_;

		[SerializeField]
		private GameObject objTimer_;

		[SerializeField]
		private UILabel labMsg_;

		[SerializeField]
		private uTimer timer_;

		private eGetConditionType type_;
		/// <summary>
		/// Used as the key into the campaign-mode table for both CampaignMode and LimitMode; the
		/// other types never read it.
		/// </summary>
		private int detailCondition_;

		/// <summary>
		/// Event rows hide the message, select and lock markers all at once; for every other type
		/// _select shows exactly one of the select or lock markers. This overload leaves
		/// detailCondition_ unchanged.
		/// </summary>
		public void Set(eGetConditionType _type, string _msg, bool _select)
		{
			type_ = _type;
			labMsg_.text = _msg;

			if (type_ == MyData.Data.eGetConditionType.Event)
			{
				labMsg_.cachedGameObject.SetActive(false);
				objSelect_.SetActive(false);
				objLock_.SetActive(false);
			}
			else
			{
				if (_select)
				{
					objSelect_.SetActive(true);
					objLock_.SetActive(false);
				}
				else
				{
					objSelect_.SetActive(false);
					objLock_.SetActive(true);
				}
			}
		}

		public void Set(eGetConditionType _type, int _detailCondition)
		{
			// Both fields must be stored before GetConditionMsg and SetLockItem run, because both
			// read them.
			type_ = _type;
			detailCondition_ = _detailCondition;
			labMsg_.text = GetConditionMsg();
			SetLockItem();
		}

		private void SetLockItem()
		{
			// Starting at true means AfterMarket, BPShop and Drawing rows always end up
			// selectable.
			bool tempSelect = true;

			if (type_ == MyData.Data.eGetConditionType.Event)
			{
				labMsg_.cachedGameObject.SetActive(false);
				objSelect_.SetActive(false);
				objLock_.SetActive(false);
				return;
			}
			else if (type_ == MyData.Data.eGetConditionType.CampaignMode)
			{
				RV3_CampaignModeTable campaignModeTable = DataManager.GetRV3_CampaignModeTable(detailCondition_);
				// A missing table row makes chapter and stage both 0.
				int chapterNum = (campaignModeTable != null) ? campaignModeTable.ChapterNum : 0;
				int stageNum = (campaignModeTable != null) ? campaignModeTable.StageNum : 0;

				// Any chapter before the user's progress chapter is open; in the same chapter,
				// only stages up to one past the progress stage are open. Example: progress
				// chapter 2 stage 3 opens stage 4 (4 > 4 is false) but locks stage 5.
				if (GameManager.Instance.UserData.ProgressChapterNum > chapterNum)
				{
					tempSelect = true;
				}
				else if (GameManager.Instance.UserData.ProgressChapterNum == chapterNum)
				{
					if ((stageNum > GameManager.Instance.UserData.ProgressStageNum + 1))
					{
						tempSelect = false;
					}
					else
					{
						tempSelect = true;
					}
				}
				else if (GameManager.Instance.UserData.ProgressChapterNum < chapterNum)
				{
					// A later chapter opens only for its stage 1, and only when the user has
					// reached stage StageCount of the chapter directly before it. Example:
					// finishing chapter 1 opens chapter 2 stage 1 but not chapter 3 stage 1.
					if (GameManager.Instance.UserData.ProgressStageNum == Constants.GlobalWeight_INT.StageCount && stageNum == 1 && (chapterNum - GameManager.Instance.UserData.ProgressChapterNum == 1))
					{
						tempSelect = true;
					}
					else
					{
						tempSelect = false;
					}
				}
			}
			else if (type_ == eGetConditionType.LimitMode)
			{
				tempSelect = GetLimitOpenState();
			}

			objSelect_.SetActive(tempSelect);
			objLock_.SetActive(!tempSelect);
		}

		private string GetConditionMsg()
		{
			if (type_ == eGetConditionType.AfterMarket)
			{
				return Constants.STR.Condition_AfterMarket;
			}
			else if (type_ == eGetConditionType.BPShop)
			{
				return Constants.STR.Condition_BpShop;
			}
			else if (type_ == eGetConditionType.Drawing)
			{
				return Constants.STR.Condition_Drawing;
			}
			else if (type_ == eGetConditionType.Event)
			{
				return Constants.STR.Condition_OnlyEvent;
			}
			else if (type_ == MyData.Data.eGetConditionType.CampaignMode)
			{
				RV3_CampaignModeTable campaignModeTable = DataManager.GetRV3_CampaignModeTable(detailCondition_);
				// Campaign and limit messages are format strings filled from the campaign row,
				// with 0 or empty values when the row is missing; unlisted types return an empty
				// string.
				return string.Format(Constants.STR.Condition_Campaign, campaignModeTable != null ? campaignModeTable.ChapterNum : 0, campaignModeTable != null ? campaignModeTable.StageNum : 0);
			}
			else if (type_ == MyData.Data.eGetConditionType.LimitMode)
			{
				string groupName = string.Empty;
				int hour = 0;

				RV3_CampaignModeTable campaignModeTable = DataManager.GetRV3_CampaignModeTable(detailCondition_);
				if (campaignModeTable != null)
				{
					RV3_LimitGroupTable limitGroupTable = DataManager.GetRV3_LimitGroupTable(campaignModeTable.GroupNum);
					groupName = (limitGroupTable != null) ? GameManager.GetString(limitGroupTable.GroupString) : string.Empty;

					// The hour argument is taken from the StageNum of the same campaign row.
					hour = campaignModeTable.StageNum;
				}
				return string.Format(Constants.STR.Condition_Limit, groupName, hour);
			}


			return string.Empty;
		}

		private bool GetLimitOpenState()
		{
			// Returns false when the campaign row is missing; otherwise the group row and the
			// campaign key go to Constants.GetLimitModeOpenState, which decides.
			RV3_CampaignModeTable campaignModeTable = DataManager.GetRV3_CampaignModeTable(detailCondition_);
			if (campaignModeTable == null)
				return false;

			int limitModeGroupNum = campaignModeTable.GroupNum;
			RV3_LimitGroupTable limitModeGroupTable = DataManager.GetRV3_LimitGroupTable(limitModeGroupNum);


			return Revolt3.Constants.GetLimitModeOpenState(limitModeGroupTable, detailCondition_);
		}

		public void OnClick_Item()
		{
			// While the lock marker is showing, a click here has no effect.
			if (objLock_.activeSelf)
				return;


			if (type_ == eGetConditionType.AfterMarket)
			{
				uPopupShop_BPAM.Value tempValue = new uPopupShop_BPAM.Value(eShopBPAMType.AfterMarket);
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM, tempValue);
			}
			else if (type_ == eGetConditionType.BPShop)
			{
				uPopupShop_BPAM.Value tempValue = new uPopupShop_BPAM.Value(eShopBPAMType.BPMarket);
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_SHOP_BPAM, tempValue);
			}
			else if (type_ == eGetConditionType.CampaignMode)
			{
				uPopupMode_Campaign.CampaignModeValue tempValue = new uPopupMode_Campaign.CampaignModeValue(DataManager.GetRV3_CampaignModeTable(detailCondition_), false);

				// If the campaign popup is already open, its OnOpen coroutine is started with the
				// new stage and CloseSubUI(1, null) is called; otherwise a new popup is opened
				// with the value.
				if (UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN) != null)
				{
					uPopupMode_Campaign popupMode_Campaign = (uPopupMode_Campaign)UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN);

					// The coroutine runs on this row's component, so Unity stops it if this
					// GameObject is disabled or destroyed.
					StartCoroutine(popupMode_Campaign.OnOpen(tempValue));
					UIManager.Instance.CloseSubUI(1, null);
				}
				else
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_CAMPAIGN, tempValue);
			}
			else if (type_ == eGetConditionType.Drawing)
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_EXCLUSIVE_ITEMS, null);


			}
			else if (type_ == eGetConditionType.Event)
			{
				return;
			}
			else if (type_ == eGetConditionType.LimitMode)
			{
				RV3_CampaignModeTable campaignModeTable = DataManager.GetRV3_CampaignModeTable(detailCondition_);
				// A missing campaign row leaves the click with no effect.
				if (campaignModeTable == null)
					return;
				uLimit_Main.LimitValue tempValue = new uLimit_Main.LimitValue(campaignModeTable);

				if (UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_LIMIT_MAIN) != null)
				{
					uLimit_Main uLimit = (uLimit_Main)UIManager.Instance.FindSubUI(eSubUI.SU_POPUP_LIMIT_MAIN);
					StartCoroutine(uLimit.OnOpen(tempValue));
					UIManager.Instance.CloseSubUI(1, null);
				}
				else
					UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_MAIN, tempValue);
			}

		}

		public void OnClick_LockItem()
		{
			// Only CampaignMode and LimitMode rows show a lock message box; other types do
			// nothing.
			if (type_ == MyData.Data.eGetConditionType.CampaignMode)
			{
				uMsgBox_Ok.Value tempValue = new uMsgBox_Ok.Value(Constants.STR.ConditionItem_Lock_Campaign_Title, Constants.STR.ConditionItem_Lock_Campaign_Msg, null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, tempValue);
			}
			else if (type_ == MyData.Data.eGetConditionType.LimitMode)
			{
				uMsgBox_Ok.Value tempValue = new uMsgBox_Ok.Value(Constants.STR.ConditionItem_Lock_Limit_Title, Constants.STR.ConditionItem_Lock_Limit_Msg, null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, tempValue);
			}
		}
	}
}
