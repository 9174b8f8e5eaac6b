/*
 * One slot in the random shop list. Init stores the slot index and click callback, and Set fills
 * the slot from a shop entry: piece materials use the car view, other items use the item view,
 * followed by the price icon, price text and sold state. A click reports the stored index back
 * through the callback, so Init must run before the first click.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Shop
{
	public class uBpShopItem : MonoBehaviour 
	{
        [SerializeField]
        GameObject          objCar_;
        [SerializeField]
        GameObject          objItem_;

        [SerializeField]
        uItemCarInfo_Shop   carInfo_;
        [SerializeField]
        uClassStar          star_;

        [SerializeField]
        UILabel         labItemName_;
        [SerializeField]
        UISprite        iconItem_;
        [SerializeField]
        UILabel         labItemCount_;

        [SerializeField]
        UISprite        iconPrice_;
        [SerializeField]
        uWidgetWithLabel     wwlPrice_;

        [SerializeField]
        UIPanel         panelSold_;

        [SerializeField]
        Transform       traTimer_;
        [SerializeField]
        uTimer          timer_;

        int                     index_;
        DelegateInt             onClick_;

        RV3_ItemTable           itemTable_;

		public string itemName_
		{
			get 
			{
				// The active view decides which name is returned: the item label for the item
				// view, the car name otherwise.
				if ( objItem_.activeSelf )
                {
                    return labItemName_.text;
                }

                return carInfo_.carName_;
			}
		}

		public eMaterialType itemType
		{
			get
			{
				// Valid only after Set has loaded the item table.
				return itemTable_.MaterialType;
			}
		}

        public void OnClick_Item ()
        {
            onClick_ ( index_ );
        }

        public void Init ( int _index, DelegateInt _onClick )
        {
            index_ = _index;
            onClick_ = _onClick;
        }

        public void Set ( Revolt3.User.Data.ShopRandomItem _item )
        {
            int     depth = NGUITools.FindInParents<UIPanel>( gameObject).depth;
            // The sold overlay sits two depths above the nearest parent panel so it covers the
            // slot.
            panelSold_.depth = depth + 2;

            itemTable_ = DataManager.GetRV3_ItemTable ( _item.itemId_ );
            // Piece materials show the car view with the count instead of item details.
            if ( itemTable_.MaterialType == eMaterialType.Piece )
            {
                objItem_.SetActive ( false );
                objCar_.SetActive ( true );

                carInfo_.SetCar ( itemTable_ );
                carInfo_.SetItemCount ( _item.count_ );
            }
            else
            {
                SetItem ( _item, itemTable_ );
            }

            SetPriceIcon ( _item.priceType_ );

            // Thousands separator, no decimals: 12500 becomes 12,500.
            wwlPrice_.text_ = _item.price_.ToString ( "#,0" );

            // A sold entry shows the overlay and hides the timer; an unsold one hides the overlay
            // and leaves the timer as it was.
            if ( _item.sold_ )
            {
                panelSold_.cachedGameObject.SetActive ( true );
                traTimer_.gameObject.SetActive ( false );
            }
            else
            {
                panelSold_.cachedGameObject.SetActive ( false );
            }
        }

        void SetItem ( Revolt3.User.Data.ShopRandomItem _item, RV3_ItemTable _itemTable )
        {
            objItem_.SetActive ( true );
            objCar_.SetActive ( false );

            // The name is a string key resolved through the localized string lookup.
            labItemName_.text = GameManager.GetString ( _itemTable.MaterialName );
            iconItem_.spriteName = _itemTable.MaterialIcon;
            iconItem_.MakePixelPerfect ();

            star_.Set ( _itemTable.MaterialGrade );

            // Two-digit zero padding: 5 becomes 05, 123 stays 123.
            labItemCount_.text = _item.count_.ToString ( "00" );
        }

        void SetPriceIcon ( eCostType _type )
        {
            // BP and Gem get their own icon and colour; every other cost type falls back to coins.
            if ( _type == eCostType.BP )
            {
                iconPrice_.spriteName = "icon_battle-points";
                wwlPrice_.labLabel_.color = Values.assetBpColor_;
            }
            else if (_type == eCostType.Gem)
            {
                iconPrice_.spriteName = "icon_Dia";
                wwlPrice_.labLabel_.color = Values.assetGemColor_;
            }
            else
            {
                iconPrice_.spriteName = "icon_coins";
                wwlPrice_.labLabel_.color = Values.assetCoinColor_;
            }
            // Resizes the sprite to the new icon's native size.
            iconPrice_.MakePixelPerfect ();
        }

        public void Release ()
        {
            
        }

        void OnDestroy ()
        {
            Release ();
        }
    }
}
