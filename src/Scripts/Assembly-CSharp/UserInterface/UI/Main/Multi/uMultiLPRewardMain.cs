/*
 * Lists the multiplayer leader point rewards, using the same layout as the season reward popup. On
 * each activation it sets the title labels from string keys. On open, a coroutine resets existing
 * rows to the LP reward tables and creates missing rows from the prefab, one per frame. The list
 * never shrinks, so rows past the current table count keep their earlier contents.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using MyData.Data;
using Revolt3.Mode;
using static Revolt3.NetworkManager;
using Revolt3.UI.Multi;
using Boomlagoon.JSON;
using Revolt3;

namespace UISystem
{
	public class uMultiLPRewardMain : SubUIBase
	{
		public UILabel UILabel_Title_REWARDS;
		public UILabel UILabel_Title_LEADER_POINT_REWARDS;
		public UILabel UILabel_Title_Done;


		public UIPanel				Panel_List;
		public Transform			Trans_Parent;
		public GameObject			Prefab;

		public List<RewardLPItem> LPList = new List<RewardLPItem>();

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_MULTI_LP_REWARD_LIST;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			// Bound to this component, so deactivating it halts the fill partway through.
			StartCoroutine( Set() );
			return base.OnOpen( _value );
		}

		public void OnClick_Back()
		{
			OnBtnClose();
		}

		void OnEnable()
		{
			SetText();
		}

		public void SetText()
		{
			// Each label is optional; one that is unassigned is simply skipped.
			if( UILabel_Title_REWARDS )
			{
				UILabel_Title_REWARDS.text = GameManager.GetString( Constants.STR.REWARDS );
			}
			
			if( UILabel_Title_LEADER_POINT_REWARDS )
			{
				UILabel_Title_LEADER_POINT_REWARDS.text = GameManager.GetString( Constants.STR.LEADER_POINT_REWARDS );
			}
			
			if( UILabel_Title_Done )
			{
				UILabel_Title_Done.text = GameManager.GetString( Constants.STR.Done );
			}
		}

		private IEnumerator Set()
		{
			// Places the list panel one depth above its parent panel.
			Panel_List.depth = GetComponentInParent<UIPanel>().depth + 1;


			RV3_MultiplayLPRewardTable[] Tables = DataManager.GetRV3_MultiplayLPRewardTables();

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
					// Stacked downward at 68-unit steps; row 4 sits at y = -272.
					l_go.transform.localPosition = new Vector3( 0.0f, -68.0f * i, 0.0f );
					l_go.transform.localScale = Constants.Vec3.One;

					// If the prefab lacks this component, the instance is still parented and shown
					// but is not tracked in LPList.
					RewardLPItem l_Item = l_go.GetComponent<RewardLPItem>();
					if( l_Item != null )
					{
						l_Item.Set( Tables[i] );
						LPList.Add( l_Item );
					}

					yield return new WaitForEndOfFrame();
				}
			}
		}
	}
}
