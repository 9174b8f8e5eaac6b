/*
 * Draws one campaign reward slot as a coin, a material icon, or a car-piece texture. It also
 * decides what tapping the slot opens. SetItem routes a table row to SetMaterial for anything
 * except a piece, and to SetPiece for a piece. Each path stores a closure in OpenInfo_, which
 * OnClick_PieceInfo runs later. The special material caption appears only while the limit main
 * sub-UI is the current one.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode.Campaign
{
	using Revolt3;
	using Revolt3.Car;

	public class uRewardItem : MonoBehaviour
	{
		[SerializeField] private Btn_NGUIEvent btn_ = null;
		[SerializeField] private UISprite iconBox_ = null;
		[SerializeField] private UISprite iconMaterial_ = null;
		[SerializeField] private MyUITexture texPiece_ = null;
		[SerializeField] private GameObject objSpecial_ = null;
        [SerializeField] private UILabel labSpecial_ = null;

        /// <summary>
        /// Set by SetMaterial and SetPiece and cleared by SetPiece when the car is unknown. SetCoin
        /// leaves it as it was and disables the button instead.
        /// </summary>
        private DelegateDefault OpenInfo_;

		/// <summary>
		/// The coin slot shows a fixed sprite and cannot be tapped.
		/// </summary>
		public void SetCoin()
		{
			SetIcon (true);
			btn_.Disable ();
            objSpecial_.SetActive(false);

            iconMaterial_.spriteName = "icon-coin";
		}

		public void SetItem(RV3_ItemTable _itemTable)
		{
			if (_itemTable.MaterialType == eMaterialType.Piece) {
				SetPiece (_itemTable.CarConnect);
			} else {
				SetMaterial (_itemTable);
			}
		}

		private void SetMaterial(RV3_ItemTable _itemTable)
		{
			SetIcon (true);
			btn_.Enable ();
			// The closure captures this row, so a tap opens the info popup for the item that was
			// last set here.
			OpenInfo_ = () =>
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_INVENTORY_INFO, new uPopupInventory_Info.Value(_itemTable));
			};
            
            iconMaterial_.spriteName = _itemTable.MaterialIcon;
			// Resizes the sprite to its native pixel size after the name changes.
			iconMaterial_.MakePixelPerfect ();

			iconBox_.color = Values.white_;

            // The check reads the current sub-UI when this runs, not when the slot is later shown.
            if (UIManager.Instance.GetCurSubUIType() == eSubUI.SU_POPUP_LIMIT_MAIN)
            {
                objSpecial_.SetActive(true);
                // A material type that matches none of these branches keeps whatever caption text
                // the label already had.
                if (_itemTable.MaterialType == eMaterialType.Iron)
                {
                    labSpecial_.text = Constants.STR.IRON;
                }
                else if (_itemTable.MaterialType == eMaterialType.Gum)
                {
                    labSpecial_.text = Constants.STR.RUBBER;
                }
                else if (_itemTable.MaterialType == eMaterialType.Carbon)
                {
                    labSpecial_.text = Constants.STR.CARBON;
                }
                else if (_itemTable.MaterialType == eMaterialType.Plastic)
                {
                    labSpecial_.text = Constants.STR.PLASTIC;
                }
                else if (_itemTable.MaterialType == eMaterialType.Titanium)
                {
                    labSpecial_.text = Constants.STR.TITANIUM;
                }
            }
            else
            {
                objSpecial_.SetActive(false);
            }
        }

		/// <summary>
		/// The joint ID comes from the item's CarConnect field and is looked up among the user's
		/// car tables.
		/// </summary>
		private void SetPiece(int _jointID)
		{
			SetIcon (false);
			btn_.Enable ();
            objSpecial_.SetActive(false);

            CarTableData carTable = GameManager.Instance.UserData.GetCarTable (_jointID);
			// An unknown car hides the piece texture and makes taps do nothing. The box color is
			// also left unchanged.
			if (carTable == null) {
				OpenInfo_ = null;
				texPiece_.cachedGameObject.SetActive(false);
				return;
			}

			OpenInfo_ = () =>
			{
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, new uPopupCargo_Info.Value(carTable));
			};

			// Car grade is used as an index into the background color table.
			iconBox_.color = Values.CarGradeBgColor [carTable.BodyTable.CarGrade];

			BundleMgr.Ins.LoadCarIcon (texPiece_, carTable.BodyTable.CarBodyIcon, null, true);
		}

		public void OnClick_PieceInfo()
		{
			if (OpenInfo_ == null) {
				return;
			} else {
				OpenInfo_ ();
			}
		}

		/// <summary>
		/// Exactly one of the material sprite and the piece texture is active at a time.
		/// </summary>
		private void SetIcon(bool _isItem)
		{
			iconMaterial_.cachedGameObject.SetActive (_isItem);
			texPiece_.cachedGameObject.SetActive (!_isItem);
		}
	}
}
