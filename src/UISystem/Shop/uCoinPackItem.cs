/*
 * Shows one coin pack in the shop: Set fills price, card art and titles from the goods row and its
 * linked item set, then fills up to five reward slots and centres them. Slots are filled in order
 * until the first item ID of 0, where an optional coin reward takes that slot and the rest are
 * hidden. Buying opens the coin pack popup for the stored goods row.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem.Shop
{
    public class uCoinPackItem : MonoBehaviour
    {
        [SerializeField]
        UILabel		labTitle_;
        [SerializeField]
        UILabel		labCardTitle_;
        [SerializeField]
        uWidgetWithLabel wwlPrice_;
        [SerializeField]
        UISprite	        cardL_;
        [SerializeField]
        UISprite	        cardR_;

		[SerializeField]
		Transform			itemBox_;

		RV3_ShopGoodsTable	goodsTable_;
		RV3_ItemSET			itemSet_;

		Transform			lastItem_;
		bool				itemEnd_;

		[SerializeField]
		uMonthlyItem[]		item_ = new uMonthlyItem[5];

        public void Set ( RV3_ShopGoodsTable _goodsTable )
        {
            gameObject.SetActive ( true );

            goodsTable_ = _goodsTable;

            wwlPrice_.text_ = goodsTable_.GoodsPrice.ToString ( "#,0" );

            // Sprite names are fixed prefixes joined with the string form of the icon values.
            cardL_.spriteName = Values.MakeString ( "Pack_", goodsTable_.GoodsIcon.ToString () );
            cardR_.spriteName = Values.MakeString ( "Pack_S_", goodsTable_.GoodsSubIcon.ToString () );

			// The goods row's GoodsCount field is used as the item set ID here.
			itemSet_ = DataManager.GetRV3_ItemSET ( goodsTable_.GoodsCount );

            labTitle_.text = GameManager.GetString ( itemSet_.String1 );
            labCardTitle_.text = GameManager.GetString ( itemSet_.String2 );

            if ( goodsTable_.GoodsIcon == eGoodsIcon.Red )
            {
                labCardTitle_.color = Values.white_;
            }
            else
            {
                labCardTitle_.color = Values.black_;
            }
			// Reset on every call so a previous fill does not carry into this one.
			lastItem_ = null;
			itemEnd_ = false;
			CheckItem ( item_[0], 0, itemSet_.ItemID1, itemSet_.ItemCount1 );
			CheckItem ( item_[1], 1, itemSet_.ItemID2, itemSet_.ItemCount2 );
			CheckItem ( item_[2], 2, itemSet_.ItemID3, itemSet_.ItemCount3 );
			CheckItem ( item_[3], 3, itemSet_.ItemID4, itemSet_.ItemCount4 );
			CheckItem ( item_[4], 4, itemSet_.ItemID5, itemSet_.ItemCount5 );

			if ( lastItem_ == null )
			{
				return;
			}

			// Shifts the box left by half the last visible slot's scaled x to centre the row;
			// slots at x 0, 150 and 300 with scale 1 put the box at -150.
			float		widthPos = lastItem_.localPosition.x * 0.5f * itemBox_.localScale.x;
			itemBox_.localPosition = new Vector3 ( widthPos * -1.0f, itemBox_.localPosition.y, itemBox_.localPosition.z );
		}

		void CheckItem ( uMonthlyItem _item, int _index, int _itemID, int _itemCount )
		{
			// Once the list has ended, later slots are left untouched.
			if ( itemEnd_ )
			{
				return;
			}

			if ( !SetItem ( _item, _itemID, _itemCount ) )
			{
				int		index = 0;
				itemEnd_ = true;

				// A positive coin amount occupies the first empty slot, so hiding starts one slot
				// later; with no coins the empty slot itself is hidden.
				if ( itemSet_.Coin > 0 )
				{
					_item.Set ( eRewardType.Coin, itemSet_.Coin );
					lastItem_ = _item.transform;
					index = _index + 1;
				}
				else
				{
					index = _index;
				}

				// The coin went into the fifth slot, leaving none to hide.
				if ( index >= item_.Length )
				{
					return;
				}

				for ( int i = index; i < item_.Length; ++i )
				{
					item_[i].gameObject.SetActive ( false );
				}
			}
			else
			{
				lastItem_ = _item.transform;
			}
		}

		bool SetItem ( uMonthlyItem _item, int _itemID, int _itemCount )
		{
			// An item ID of 0 marks the end of the item set's list.
			if ( _itemID == 0 )
			{
				return false;
			}

			_item.Set ( _itemID, _itemCount );
			return true;
		}

        public void OnClick_Buy ()
        {
            UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_SHOP_COINPACK
                , new uPopupShop_CoinPack.Value( goodsTable_ ) );
        }
    }
}
