/*
 * One inventory slot. Set stores the item table and shows its grade stars, its icon and the
 * player's held count with thousands separators. A click opens the inventory info popup for the
 * stored table, so Set must run before any click.
 */
using UnityEngine;
using MyData.Data;

using Constants = Revolt3.Constants;

namespace UISystem.Inventory
{
	/// <summary>
	/// Inventory item
	/// </summary>
	public class uInventoryItem : MonoBehaviour
	{
		//****************************************************
		//field
		[SerializeField] private uClassStar star_;
		[SerializeField] private UISprite iconMaterial_;
		[SerializeField] private UILabel labValueCount_;

		RV3_ItemTable itemTable_;
		//field
		//****************************************************

		//****************************************************
		//function
		public void Set( RV3_ItemTable _table )
		{
			itemTable_ = _table;

			star_.Set( itemTable_.MaterialGrade );
			iconMaterial_.spriteName = itemTable_.MaterialIcon;
			iconMaterial_.MakePixelPerfect();
			// The count is read from user data when Set runs.
			int invenCount = Revolt3.GameManager.Instance.UserData.GetInvenCount( itemTable_.ID );
			labValueCount_.text = invenCount.ToString("#,0");
		}

		public void OnClick_Item()
		{
			uPopupInventory_Info.Value value = new uPopupInventory_Info.Value( itemTable_ );
			UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_INVENTORY_INFO, value );
		}

		//function
		//****************************************************
	}
}
