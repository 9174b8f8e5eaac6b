/*
 * Event button inside a UIScrollView that drops the release click when the press turned into a
 * scroll drag.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace UISystem
{
public class Btn_NGUIEvent_ScrollView : Btn_NGUIEvent
{
	UIScrollView scrollView_;
	bool isDragging_ = false;

	void FindScrollView()
	{
		scrollView_ = NGUITools.FindInParents<UIScrollView>( transform );
	}

	public UIScrollView ScrollView
	{
		get{ return scrollView_; }
		set{ scrollView_ = value; }
	}


	void OnDrag(Vector2 _drag)
	{

		// The scroll view is found lazily on the first drag by searching the parent transforms.
		if( scrollView_ == null )
			FindScrollView();

		if( scrollView_ != null )
		{
			if( scrollView_.isDragging == true )
				isDragging_ = true;
		}

	}


	public override void PressDown()
	{
		// 기본은 down 끝.
		base.PressDown();
		// The flag is cleared on each press, so only a drag during the current press blocks
		// PressUp.
		isDragging_ = false;
	}

	public override void PressUp()
	{
		if( isDragging_ == true )
			return;

		base.PressUp();

	}
}
}
