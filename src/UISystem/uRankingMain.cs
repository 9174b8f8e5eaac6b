/*
 * Opens the ranking popup, hides its parent, and switches to the class tab named in its Value once
 * the ranking panel exists.
 */
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem
{
    public class uRankingMain : SubUIBase
    {
		//----------------------------------------------------------------------------
        #region SubUIBase
		//----------------------------------------------------------------------------

		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_RANKING; }
        public override IEnumerator OnOpen(UIValueBase _value)
        {
			// A value of another type throws on the cast; a null value passes the cast and then
			// fails on type_.
			uRankingMain.Value l_Value = (uRankingMain.Value)_value;
			// The tab is chosen in a coroutine so OnOpen can return without waiting for the panel.
			StartCoroutine( OpenTab( l_Value.type_ ) );
            return base.OnOpen(_value);
        }

		public override bool IsHideParentUI() { return true; }


		//----------------------------------------------------------------------------
		#endregion //SubUIBase
		//----------------------------------------------------------------------------

		//----------------------------------------------------------------------------
		#region method
		//----------------------------------------------------------------------------

		IEnumerator OpenTab( Revolt3.UI.Ranking.eTAB_TYPE _type )
		{
			// Top.Ins is checked once per frame, since the tab click needs the panel instance,
			// which may not exist yet when the popup opens.
			while( Revolt3.UI.Ranking.Top.Ins == null )
			{
				yield return new WaitForEndOfFrame();
			}

			// Types other than B, C and D click no tab, so the panel keeps its default.
			if( _type == Revolt3.UI.Ranking.eTAB_TYPE.B_CLASS )
			{
				Revolt3.UI.Ranking.Top.Ins.OnClick_B_ClassTab();
			}
			else if( _type == Revolt3.UI.Ranking.eTAB_TYPE.C_CLASS )
			{
				Revolt3.UI.Ranking.Top.Ins.OnClick_C_ClassTab();
			}
			else if( _type == Revolt3.UI.Ranking.eTAB_TYPE.D_CLASS )
			{
				Revolt3.UI.Ranking.Top.Ins.OnClick_D_ClassTab();
			}
		}

		//----------------------------------------------------------------------------
		#endregion //method
		//----------------------------------------------------------------------------

		public class Value: UIValueBase
		{
			public Value( Revolt3.UI.Ranking.eTAB_TYPE _type )
			{
				type_ = _type;
			}
			public Revolt3.UI.Ranking.eTAB_TYPE	type_;
		}
    }
}
