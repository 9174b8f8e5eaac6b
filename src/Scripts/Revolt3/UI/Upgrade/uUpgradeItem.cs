/*
 * One row on the upgrade screen for a single part type. Init fills the icon, the title and a
 * "step/max" level label from the selected car's step data for type_, then shows or hides an
 * update marker. The button opens the parts-upgrade popup for the same type.
 */
namespace UISystem.Upgrade
{
	using UnityEngine;

	using Revolt3;
	using Revolt3.UI;
	using static Revolt3.Constants;

	public class uUpgradeItem : MonoBehaviour
	{
		[SerializeField]
		private UILabel labTitle_;
		[SerializeField]
		private UILabel labLevel_;
		[SerializeField]
		private UISprite iconItem_;
		[SerializeField]
		private GameObject objUpdate_;
		[SerializeField]
		private bool updateCheck_;

		public ePartsType type_;

		public void Init()
		{
			if (type_ == ePartsType.Operation)
			{
				iconItem_.spriteName = "img_operation";
				labTitle_.text = GameManager.GetString(STR.OperationLvTitle);
				labLevel_.text = Values.MakeString(GameManager.Instance.UserData.SelectedCarTableData.OperationStepData.Step.ToString(), "/", GlobalWeight_INT.PartsMaxLevel.ToString());
			}
			else if (type_ == ePartsType.Control)
			{
				iconItem_.spriteName = "img_control";
				labTitle_.text = GameManager.GetString(STR.ControlLvTitle);
				labLevel_.text = Values.MakeString(GameManager.Instance.UserData.SelectedCarTableData.ControlStepData.Step.ToString(), "/", GlobalWeight_INT.PartsMaxLevel.ToString());
			}
			else
			{
				iconItem_.spriteName = "img_tire";
				labTitle_.text = GameManager.GetString(STR.TireLvTitle);
				labLevel_.text = Values.MakeString(GameManager.Instance.UserData.SelectedCarTableData.TireStepData.Step.ToString(), "/", GlobalWeight_INT.PartsMaxLevel.ToString());
			}

			// Resizes the sprite to match the sprite name just assigned.
			iconItem_.MakePixelPerfect();

			// With updateCheck_ off the marker stays hidden. Otherwise uUpgrade.CheckUpgradeParts
			// decides it for the selected car and this part type.
			if (updateCheck_ == false)
				objUpdate_.SetActive(false);
			else
				objUpdate_.SetActive(uUpgrade.CheckUpgradeParts(GameManager.Instance.UserData.SelectedCarTableData, this.type_));
		}

		public void OnClick_Upgrade()
		{
			var _value = new uPopupUpgrade_Parts.Value(type_);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_UPGRADE_PARTS, _value);
		}
	}
}
