/*
 * Shows a material's icon, type name, grade and how many of it the player holds. Both Set
 * overloads use SetItemInfo for the icon, type and stars. The one-argument form writes the plain
 * held count; the two-argument form writes held against needed and turns it red when the upgrade
 * needs more than the player has. A null table hides the icon, clears both value labels and sets
 * zero stars.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Inventory
{
    public class uMaterialInfo : MonoBehaviour
    {
        [SerializeField] private UISprite iconMaterial_;
        [SerializeField] private UILabel labTitle_MaterialType_;
        [SerializeField] private UILabel labValue_MaterialType_;
        [SerializeField] private UILabel labTitle_AvailableCount_;
        [SerializeField] private UILabel labValue_AvailableCount_;

        [SerializeField] private uClassStar star_;

        public void Set( RV3_ItemTable _itemTable )
        {
            SetItemInfo( _itemTable );

            // The item info has already been cleared for null, so only the count label still needs
            // emptying.
            if( _itemTable == null )
            {
                labValue_AvailableCount_.text = string.Empty;
                return;
            }

            int invenCount = Revolt3.GameManager.Instance.UserData.GetInvenCount( _itemTable.ID );
            labValue_AvailableCount_.text = invenCount.ToString("#,0");
        }

        public void Set( RV3_ItemTable _itemTable, int _upgradeCount )
        {
            SetItemInfo( _itemTable );

            if( _itemTable != null )
            {
                int invenCount = Revolt3.GameManager.Instance.UserData.GetInvenCount( _itemTable.ID );
                // For example, holding 1,200 and needing 1,500 writes both numbers through the
                // CompareValue format and turns the label red. Needing exactly 1,200 keeps it
                // white.
                labValue_AvailableCount_.text = string.Format( Revolt3.Constants.STR.CompareValue, invenCount.ToString("#,0"), _upgradeCount.ToString("#,0") );
                if( _upgradeCount > invenCount )
                {
                    labValue_AvailableCount_.color = Color.red;
                }
                else
                {
                    labValue_AvailableCount_.color = Color.white;
                }
            }
            else
            {
                labValue_AvailableCount_.text = string.Empty;
            }

            
        }

        void SetItemInfo( RV3_ItemTable _itemTable )
        {
            if( _itemTable == null )
            {
                iconMaterial_.cachedGameObject.SetActive( false );
                labValue_MaterialType_.text = string.Empty;
                star_.Set( 0 );
            }
            else
            {
                iconMaterial_.cachedGameObject.SetActive( true );
                iconMaterial_.spriteName = _itemTable.MaterialIcon;
                iconMaterial_.MakePixelPerfect();

                // A material type outside these five leaves the type label with its previous text.
                if( _itemTable.MaterialType == eMaterialType.Iron )
                {
                    labValue_MaterialType_.text = Revolt3.Constants.STR.IRON;
                }
                else if( _itemTable.MaterialType == eMaterialType.Gum )
                {
                    labValue_MaterialType_.text = Revolt3.Constants.STR.RUBBER;
                }
                else if( _itemTable.MaterialType == eMaterialType.Carbon )
                {
                    labValue_MaterialType_.text = Revolt3.Constants.STR.CARBON;
                }
                else if( _itemTable.MaterialType == eMaterialType.Plastic )
                {
                    labValue_MaterialType_.text = Revolt3.Constants.STR.PLASTIC;
                }
                else if( _itemTable.MaterialType == eMaterialType.Titanium )
                {
                    labValue_MaterialType_.text = Revolt3.Constants.STR.TITANIUM;
                }
                star_.Set( _itemTable.MaterialGrade );
            }
        }
    }
}
