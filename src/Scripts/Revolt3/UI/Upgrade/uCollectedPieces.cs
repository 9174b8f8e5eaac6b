/*
 * Shows the selected car's upgrade-piece progress on the upgrade screen. Set first checks whether
 * the car's upgrade level has reached 2. If it has, the piece icon is hidden, a full-upgrade
 * message is shown and the button is disabled. Otherwise SetCollectedMsg compares the inventory
 * count of the car's kit part with the count the upgrade table requires, and switches between the
 * normal and upgrade-ready views.
 */
namespace UISystem.Upgrade
{
	using UnityEngine;

	using Revolt3;
	using Revolt3.UI;
	using static Revolt3.Constants;

	// 업그레이드에서 부품 갯수 체크하는 녀석
	public class uCollectedPieces : MonoBehaviour
	{
		[SerializeField]
		private Btn_NGUIEvent btn_;
		[SerializeField]
		private UILabel labPieceCount_;
		[SerializeField]
		private UILabel labMsg_;
		[SerializeField]
		private UISprite iconPiece_;
		[SerializeField]
		private GameObject objNormal_;
		[SerializeField]
		private GameObject objUpgrade_;
		[SerializeField]
		private GameObject objFullUpMsg_;

		public void Set()
		{
			var isFullUp = GameManager.Instance.UserData.GetUpgradeLevel(GameManager.Instance.UserData.SelectedCarTableData, false) >= 2;
			iconPiece_.cachedGameObject.SetActive(!isFullUp);
			objFullUpMsg_.SetActive(isFullUp);

			if (isFullUp)
			{
				objNormal_.SetActive(true);
				objUpgrade_.SetActive(false);
				btn_.Disable();
				return;
			}

			btn_.Enable();
			SetCollectedMsg();
		}

		private void SetCollectedMsg()
		{
			var partsID = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.CarKitID;
			var curCount = GameManager.Instance.UserData.GetInvenCount(partsID);
			var maxCount = GameManager.Instance.UserData.SelectedCarTableData.UpgradeTable.CarUpgradeValue;

			// For example, 3 pieces held of 5 required shows "3/5" with the lack message. At 5 or
			// more, the upgrade-ready view and the complete message show instead.
			labPieceCount_.text = Values.MakeString(curCount.ToString(), "/", maxCount.ToString());
			if (curCount >= maxCount)
			{
				labMsg_.text = Revolt3.Constants.STR.Upgrade_Piece_Complete;
				objUpgrade_.SetActive(true);
				objNormal_.SetActive(false);
			}
			else
			{
				labMsg_.text = Revolt3.Constants.STR.Upgrade_Piece_Lack;
				objUpgrade_.SetActive(false);
				objNormal_.SetActive(true);
			}
		}

		public void OnClick_Upgrade()
		{
			// Opens the cargo info popup for the currently selected car.
			var _value = new uPopupCargo_Info.Value
				(GameManager.Instance.UserData.SelectedCarTableData);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, _value);
		}
	}
}
