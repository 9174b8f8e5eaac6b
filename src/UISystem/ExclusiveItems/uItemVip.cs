/*
 * VIP draw card that is locked or unlocked by the player's VIP level. Set fixes the type to VIP,
 * runs the shared setup and reads the VIP table row for the current level. It shows either the
 * card or the lock, and always shows the paid single price. Both click handlers pass on to the
 * shared purchase logic only while the card is open; otherwise they show a closed message box.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.ExclusiveItems
{
	/// <summary>
	/// vip card
	/// </summary>
	public class uItemVip : uItemBase
	{
		//****************************************************
		//field
		[SerializeField] private GameObject objCard_;
		[SerializeField] private GameObject objLock_;

		/// <summary>
		/// Cached by Set so that the click handlers need no table lookup.
		/// </summary>
		bool vipOpen_;

		//field
		//****************************************************

		//****************************************************
		//function
		public override void Set()
		{
			myType_ = MyData.Data.eDrawingType.VIP;

			base.Set();

			int vipOpen = DataManager.GetRV3_VIPTable( Revolt3.GameManager.Instance.UserData.Vip_level).VIPDrawingOpen;
			// A zero in VIPDrawingOpen locks the card; any other value opens it.
			if( vipOpen == 0 )
			{
                vipOpen_ = false;
				objCard_.SetActive(false);
				objLock_.SetActive(true);
			}
			else
			{
                vipOpen_ = true;
                objCard_.SetActive(true);
				objLock_.SetActive(false);
			}

			// The VIP single draw is always paid.
			freeGacha_ = false;

			wwlPrice1_.SetActive(true);

			SetPrice( wwlPrice1_, iconAsset1_, myTable_.BasicDrawingPriceType, basicPrice_ );

		}

		public override void OnClick_Buy1()
		{
			if(vipOpen_)
			{
				base.OnClick_Buy1();
			}
			else
			{
                uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.GachaVipClose_Title, Revolt3.Constants.STR.GachaVipClose_Msg, null);
				UISystem.UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, value );
			}
		}

		public override void OnClick_Buy10()
		{
			if( vipOpen_ )
			{
				base.OnClick_Buy10();
			}
			else
			{
                uMsgBox_Ok.Value value = new uMsgBox_Ok.Value(Revolt3.Constants.STR.GachaVipClose_Title, Revolt3.Constants.STR.GachaVipClose_Msg, null);
				UISystem.UIManager.Instance.OpenSubUI( eSubUI.SU_MSGBOX_OK, value );
			}
		}
		//function
		//****************************************************
	}
}
