/*
 * Lists the multiplayer season rank rewards. It refreshes its three title labels every time it
 * becomes active. On open, it fills a vertical list with one item per rank reward table, reusing
 * existing items and creating new ones from the prefab, one per frame. Items beyond the table
 * count are left untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using MyData.Data;
using Revolt3.UI.Multi;
using Revolt3;

namespace UISystem
{
	public class uMultiSeasonRewardMain : SubUIBase
	{
		public UILabel UILabel_Title_REWARDS;
		public UILabel UILabel_Title_RACE_ENDS_LEADERBOARDR_EWARDS;
		public UILabel UILabel_Title_Done;


		public UIPanel				Panel_List;
		public Transform			Trans_Parent;
		public GameObject			Prefab;

		public List<RewardSeasonItem> LPList = new List<RewardSeasonItem>();

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_MULTI_SEASON_REWARD_LIST;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			// Started on this component, so Unity stops the fill if the object is deactivated or
			// destroyed before it finishes.
			StartCoroutine( Set() );
			return base.OnOpen( _value );
		}

		public void OnClick_Back()
		{
			OnBtnClose();
		}

		/// <summary>
		/// Runs on each activation, so the titles are set again every time the popup is shown.
		/// </summary>
		void OnEnable()
		{
			SetText();
		}

		public void SetText()
		{
			// Unity's object truthiness skips labels that were never assigned or were destroyed.
			if( UILabel_Title_REWARDS )
			{
				UILabel_Title_REWARDS.text = GameManager.GetString( Constants.STR.REWARDS );
			}
			
			if( UILabel_Title_RACE_ENDS_LEADERBOARDR_EWARDS )
			{
				UILabel_Title_RACE_ENDS_LEADERBOARDR_EWARDS.text = GameManager.GetString( Constants.STR.RACE_ENDS_LEADERBOARDR_EWARDS );
			}
			
			if( UILabel_Title_Done )
			{
				UILabel_Title_Done.text = GameManager.GetString( Constants.STR.Done );
			}
		}

		private IEnumerator Set()
		{
			// Draws the list one depth above the enclosing panel.
			Panel_List.depth = GetComponentInParent<UIPanel>().depth + 1;

			RV3_MultiplayRankRewardTable[] Tables = DataManager.GetRV3_MultiplayRankRewardTables();

			for( int i = 0; i < Tables.Length; ++i )
			{
				if( i < LPList.Count )
				{
					LPList[i].Set( Tables[i] );
				}
				else
				{
					GameObject l_go = UnityEngine.Object.Instantiate( Prefab ) as GameObject;
					l_go.SetActive( true );
					l_go.transform.parent = Trans_Parent;
					// Rows are 68 units apart going down, so index 2 sits at y = -136.
					l_go.transform.localPosition = new Vector3( 0.0f, -68.0f * i, 0.0f );
					l_go.transform.localScale = Constants.Vec3.One;

					RewardSeasonItem l_Item = l_go.GetComponent<RewardSeasonItem>();
					if( l_Item != null )
					{
						l_Item.Set( Tables[i] );
						LPList.Add( l_Item );
					}

					// Waits only after creating a new instance; rows that are reused are reset
					// without waiting.
					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
}
