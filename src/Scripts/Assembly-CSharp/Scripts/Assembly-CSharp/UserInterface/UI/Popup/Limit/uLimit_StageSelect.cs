/*
 * Shows the stages of one Limit group. It sets the group name, counts cleared stages over a run of
 * consecutive stage IDs, and hands each step item a 1-based step number and a stage ID. It ends by
 * writing the clear total as "count / max".
 */
using System.Collections;
using UnityEngine;

using MyData.Data;
using Revolt3;

namespace UISystem
{
	public class uLimit_StageSelect : SubUIBase
	{
		[SerializeField] UILabel	Label_ChapterName;
		[SerializeField] UILabel	Label_ClearCount;
		
		[SerializeField] UISystem.LimitStageSelect.uStepItem[] stepItem_;

		private Value Value_;

		public class Value : UIValueBase
		{
			public RV3_LimitGroupTable	Table_;

			public Value( RV3_LimitGroupTable _Table )
			{
				Table_ = _Table;
			}
		}

		public override eSubUI GetUIType()
		{
			return eSubUI.SU_POPUP_LIMIT_STAGE_SELECT;
		}

		public override IEnumerator OnOpen( UIValueBase _value )
		{
			Value_ = (Value)_value;

			Label_ChapterName.text = GameManager.GetString( Value_.Table_.GroupString );

			// 클리어 수 갱신
			int clearCount = 0;
			// Checks MaxStageCount consecutive IDs starting at StartID; if StartID is 100, IDs
			// 100, 101 and so on are tested.
			for( int i = 0; i < Constants.Limit.MaxStageCount; ++i )
			{
				if( GameManager.Instance.UserData.GetCampaignClearState(Value_.Table_.StartID + i) == (int)eClear.Clear )
				{
					++clearCount;
				}
			}

			UISystem.LimitStageSelect.uStepItem stepItem;
			int ID = Value_.Table_.StartID;
			for ( int n=0; n<stepItem_.Length; ++n )
			{
				stepItem = stepItem_[n];
				stepItem.Set( n+1, ID );

				// Stage bg 설정
				stepItem.SetStepBg(Value_.Table_.StartID, n+1);
				// Step item IDs advance by 2: with StartID 100, the steps get 100, 102, 104 and so
				// on.
				ID+=2;
			}

			// Formatted as, for example, "3 / " followed by MaxStageCount.
			Label_ClearCount.text = clearCount.ToString( "0" ) + " / " + Constants.Limit.MaxStageCount.ToString( "0" );

			return base.OnOpen( _value );
		}

		public override bool IsHideParentUI()
		{
			return true;
		}
	}
}
