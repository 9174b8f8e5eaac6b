/*
 * Hosts the multiplayer popup, switching between a main page and a match page. A static reference
 * is set in Awake and cleared in OnDestroy so other code can reach the live instance. Opening
 * selects the page from the passed value, defaulting to Main when none is given, and enlarges the
 * top bar ticket display; closing shrinks it again. Back from Match leaves the room and returns to
 * Main, while Back from Main closes the popup.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using MyData.Data;
using Revolt3.Mode;
using static Revolt3.NetworkManager;
using Revolt3.UI.Multi;
using Boomlagoon.JSON;

namespace UISystem
{
	public class uMultiMain : SubUIBase
	{
		/// <summary>
		/// Holds the current instance while it exists and is null after it is destroyed.
		/// </summary>
		public static uMultiMain Ins = null;

		public class Value : UIValueBase
		{
			public eTYPE type_;

			public Value( eTYPE _type )
			{
				type_ = _type;
			}
		}

		private eTYPE Type_;

		public enum eTYPE
		{
			Main = 0,
			Match
		}

		public GameObject Main;
		public GameObject Match;

		#region DestorAwake
		void OnDestroy()
		{
			Ins = null;
		}

		void Awake()
		{
			Ins = this;
		}
		
		#endregion
		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_MULTI_MAIN;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			// default value
			if( _value != null )
			{
				Value value = (Value)_value;
				// Casts directly, so any non-null value of another type throws.
				ChangePage( value.type_ );
			}
			else
			{
				ChangePage( eTYPE.Main );
			}

			RV3_ModeTable modeTable = DataManager.GetRV3_ModeTable((int)eGameMode.MULTI);
			
			if( LobbyManager.Instance.TopBar != null )
			{
				LobbyManager.Instance.TopBar.ticketSet_.SetActiveBigObj( modeTable.ERType );
			}

			return base.OnOpen(_value);
		}

		public override IEnumerator OnClose()
		{
			if( LobbyManager.Instance.TopBar != null )
			{
				LobbyManager.Instance.TopBar.ticketSet_.SetActiveSmallObj();
			}
			return base.OnClose();
		}


		public void ChangePage( eTYPE _Type )
		{
			Type_ = _Type;
			// Exactly one of the two page objects is active; every value other than Main shows
			// Match.
			if( Type_ == eTYPE.Main )
			{
				Main.SetActive( true );
				Match.SetActive( false );
			}
			else
			{
				Main.SetActive( false );
				Match.SetActive( true );
			}
		}

		public void OnClick_Back()
		{
			if( Type_ == eTYPE.Match )
			{
				// Asks the server to leave the room before switching back to the main page.
				MultiMgr.Instance.SendExitRoom();
				ChangePage( eTYPE.Main );
			}
			else
			{
				OnBtnClose();
			}
		}
	}
}
