/*
 * Drives one purchasable draw card. Set looks up the drawing table for myType_, caches the single
 * and bundle prices, and fills the button titles and the bundle price widget. Each click handler
 * compares the cached price with the player's coin or gem balance. When the balance is short it
 * shows an error popup and stops; otherwise it asks the network manager for the draw, with
 * OpenResult as the callback. OpenResult sends an analytics event, runs Set again to refresh the
 * card, and opens the result popup. Subclasses must assign myType_ before calling base.Set,
 * because the table lookup depends on it.
 */
using UnityEngine;

namespace UISystem.ExclusiveItems
{
	/// <summary>
	/// one item
	/// </summary>
	public class uItemBase : MonoBehaviour
	{

		//****************************************************
		//field
		[SerializeField] protected Btn_NGUIEvent BtnBuy1_;
		[SerializeField] protected uWidgetWithLabel wwlPrice1_;
		[SerializeField] protected UISprite iconAsset1_;

		[SerializeField] protected uWidgetWithLabel wwlPriceBundle_;
		[SerializeField] protected UISprite iconAssetBundle_;

		[SerializeField] protected UILabel labBtnTitle_1_;
		[SerializeField] protected UILabel labBtnTitle_Bundle_;

        [SerializeField] protected UILabel labSaleValue_;

        /// <summary>
        /// Filled by Set and read by every click handler and by OpenResult, so Set must run before
        /// any button is pressed.
        /// </summary>
        protected MyData.Data.RV3_DrawingTable myTable_;
		protected MyData.Data.eDrawingType myType_;
		protected int basicPrice_;
		protected int bundlePrice_;

		/// <summary>
		/// Set only by subclasses. When true, the single draw skips the balance check and is sent
		/// to the server as free.
		/// </summary>
		protected bool freeGacha_;
		/// <summary>
		/// Recorded by the click handler so that OpenResult, which runs later as a callback, knows
		/// which kind of draw it is reporting.
		/// </summary>
		protected bool isBundle;

		//field
		//****************************************************

		//****************************************************
		//function
		public virtual void Set()
		{
			myTable_ = Revolt3.Constants.GetMyGachaTable( myType_ );
			basicPrice_ = myTable_.BaiscDrawingPrice;
			bundlePrice_ = myTable_.BundleDrawingPrice;

            // The sale label is hidden on every refresh.
            labSaleValue_.cachedGameObject.SetActive(false);

            // The single button shows a count of 1 in the shared format, while the bundle button
            // shows the table's bundle count.
            labBtnTitle_1_.text = string.Format(Revolt3.Constants.STR.BuyCount, 1);
			labBtnTitle_Bundle_.text = string.Format( Revolt3.Constants.STR.BuyCount, myTable_.BundleDrawingCount );

			// Only the bundle price is drawn here. Each subclass draws the single price itself,
			// because that slot may show a free label instead.
			SetPrice( wwlPriceBundle_, iconAssetBundle_, myTable_.BundleDrawingPriceType, bundlePrice_ );
		}

		/// <summary>
		/// Picks the currency icon and label colour from the cost type, then writes the amount with
		/// thousands separators, so 12500 becomes "12,500". Any cost type other than Coin or Gem
		/// leaves the icon and colour as they were and only sets the text.
		/// </summary>
		protected void SetPrice( uWidgetWithLabel _label, UISprite _icon, MyData.Data.eCostType _costType, int _value )
		{		
			if( _costType == MyData.Data.eCostType.Coin )
			{
				_icon.spriteName = "icon_coins";
				_icon.MakePixelPerfect();
				_label.labLabel_.color = Values.assetCoinColor_;
			}
			else if( _costType == MyData.Data.eCostType.Gem )
			{
				_icon.spriteName = "icon_Dia";
				_icon.MakePixelPerfect();
				_label.labLabel_.color = Values.assetGemColor_;
			}

			_label.text_ = _value.ToString("#,0");
		}

		public virtual void OnClick_Buy1()
		{
			isBundle = false;
			// A free draw passes whatever the balance is. A paid draw fails only when the price is
			// strictly greater than the balance, so an exact balance is enough.
			if( myTable_.BasicDrawingPriceType == MyData.Data.eCostType.Coin && basicPrice_ > Revolt3.GameManager.Instance.UserData.Coin && !freeGacha_ )
			{
				UIManager.OpenErrorPopup( Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD );
				return;
			}
			
			else if( myTable_.BasicDrawingPriceType == MyData.Data.eCostType.Gem && basicPrice_ > Revolt3.GameManager.Instance.UserData.Gem && !freeGacha_ )
			{
				UIManager.OpenErrorPopup( Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM );
				return;
			}

			// The free flag goes to the server with the request, and OpenResult receives the
			// response string.
			Revolt3.NetworkManager.Instance.GetExclusiveItem( myTable_, freeGacha_, isBundle, OpenResult );
		}
		public virtual void OnClick_Buy10()
		{
			isBundle = true;

			if( myTable_.BasicDrawingPriceType == MyData.Data.eCostType.Coin && bundlePrice_ > Revolt3.GameManager.Instance.UserData.Coin )
			{
				UIManager.OpenErrorPopup( Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GOLD );
				return;
			}
			else if( myTable_.BasicDrawingPriceType == MyData.Data.eCostType.Gem && bundlePrice_ > Revolt3.GameManager.Instance.UserData.Gem )
			{
				UIManager.OpenErrorPopup( Revolt3.NetworkManager.HttpResult.ERR_NOT_ENOUGH_GEM );
				return;
			}

			// A bundle draw is always sent as not free.
			Revolt3.NetworkManager.Instance.GetExclusiveItem( myTable_, false, isBundle, OpenResult );
        }

		void OpenResult( string _jsonString )
		{
			string categoryStr = string.Empty;

			// A draw type without a case here leaves the category empty, and then no analytics
			// event is sent.
			switch( myType_ )
			{
				case MyData.Data.eDrawingType.Normal:
					categoryStr = Revolt3.Constants.Ananlytics.Action_Standard;
					break;
				case MyData.Data.eDrawingType.Premium:
					categoryStr = Revolt3.Constants.Ananlytics.Action_Premium;
					break;
				case MyData.Data.eDrawingType.VIP:
					categoryStr = Revolt3.Constants.Ananlytics.Action_Vip;
					break;
			}

			if( categoryStr.Length > 0 )
			{
				string actionStr = string.Empty;

				// Every bundle draw is reported with the Cost5 label, while a single draw is
				// reported as either free or paid.
				if( isBundle )
				{
					actionStr = Revolt3.Constants.Ananlytics.Label_Cost5;
				}
				else
				{
					actionStr = freeGacha_ ? Revolt3.Constants.Ananlytics.Label_Free : Revolt3.Constants.Ananlytics.Label_Cost1;
				}
					
				AnalyticsManager.Instance.SendEvent( Revolt3.Constants.Ananlytics.Category_ExclusiveItem, categoryStr, actionStr, Revolt3.Constants.Ananlytics.Value_Count );
			}

			// Set is virtual, so this refresh runs the subclass override and recalculates free
			// status and timers after the draw.
			Set();

			// The result popup is given both the raw JSON and the table that was drawn from.
			uPopupExclusiveItems_Result.Value value = new uPopupExclusiveItems_Result.Value( _jsonString, myTable_ );
			UISystem.UIManager.Instance.OpenSubUI( eSubUI.SU_POPUP_EXCLUSIVE_ITEMS_RESULT, value );
		}

		//function
		//****************************************************
	}
}
