/*
 * Shows a reward icon and a count label prefixed with "X ", built either from an item table entry
 * or from a reward type.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.Shop
{
	public class uMonthlyItem : MonoBehaviour 
	{
		[SerializeField]
		UISprite			iconItem_;
		[SerializeField]
		UILabel				labCount_;

        public void Set( RV3_DailyChallangeTable _table )
        {
            // Only the first reward of a challenge row is shown.
            Set ( _table.RewardType1, _table.RewardCount1 );
        }

        public void Set ( int _itemID, int _itemCount )
        {
            RV3_ItemTable itemTable = DataManager.GetRV3_ItemTable ( _itemID );
            // An unknown item ID is logged and leaves the icon and label unchanged.
            if ( itemTable == null )
            {
                Debug.Log ( "uMonthlyItem : " + _itemID + " is null" );
                return;
            }

            // Piece materials all share one generic icon instead of their own.
            if ( itemTable.MaterialType != eMaterialType.Piece )
            {
                iconItem_.spriteName = itemTable.MaterialIcon;
            }
            else
            {
                iconItem_.spriteName = "icon_piece";
            }

            labCount_.text = Values.MakeString ( "X ", _itemCount.ToString () );
        }

        public void Set ( eRewardType _type, int _count )
        {
            // A zero count hides the whole entry and skips setting the label and icon.
            if ( _count == 0 )
            {
                gameObject.SetActive ( false );
                return;
            }

            labCount_.text = Values.MakeString ( "X ", _count.ToString () );

            iconItem_.spriteName = Constants.GetRewardIconName ( _type );
        }
	}
}
