/*
 * Fills the Limit group selection popup with one item per group table, laid out horizontally.
 * Items left from an earlier fill are reset in place, and extra ones are created from the prefab,
 * waiting one frame after each new instance. It then marks a single item as selected: the open
 * group with the most cleared stages.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using MyData.Data;
using Revolt3.UI.Limit;
using Revolt3;

namespace UISystem
{
	public class uLimit_RaceSelect : SubUIBase
	{
		public UIPanel			Panel_List;
		public UIPanel			Panel_Front;
		public Transform		Trans_Parent;
		public GameObject		Prefab;

		public List<RaceSelectItem> List = new List<RaceSelectItem>();

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_LIMIT_RACE_SELECT;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			// Run through CoroutineMgr, so base.OnOpen returns without waiting for the list to
			// finish filling.
			CoroutineMgr.StartCoroutine( Set() );
			return base.OnOpen( _value );
		}

		public override bool IsHideParentUI()
		{
			return true;
		}

		private IEnumerator Set()
		{
			// Stacks the panels: the list sits one depth above the enclosing panel, and the front
			// panel one above the list.
			Panel_List.depth = GetComponentInParent<UIPanel>().depth + 1;
			Panel_Front.depth = Panel_List.depth + 1;

			RV3_LimitGroupTable[] Tables = DataManager.GetRV3_LimitGroupTables();

			int _maxCount = 0;
			int _maxIndex = 0;

			for( int i = 0; i < Tables.Length; ++i )
			{
				if( i < List.Count )
				{
					List[i].Set( Tables[i] );
				}
				else
				{
					GameObject l_go = UnityEngine.Object.Instantiate( Prefab ) as GameObject;
					l_go.SetActive( true );
					l_go.transform.parent = Trans_Parent;
					// Items are 252 units apart, so index 3 lands at x = 756.
					l_go.transform.localPosition = new Vector3( 252.0f * i, 0.0f, 0.0f );
					l_go.transform.localScale = Constants.Vec3.One;

					RaceSelectItem l_Item = l_go.GetComponent<RaceSelectItem>();
					if( l_Item != null )
					{
						l_Item.Set( Tables[i] );
						List.Add( l_Item );
					}

					yield return new WaitForEndOfFrame();
				}

				// Uses a strict greater-than, so a tie keeps the earlier index. If no open group
				// has any clears, index 0 is selected.
				if( List[i].IsOpen && (List[i].ClearStageCount > _maxCount) )
				{
					_maxCount = List[i].ClearStageCount;
					_maxIndex = i;
				}

				List[i].SetSelect( false );
			}

			List[_maxIndex].SetSelect( true );
		}
	}
}
