/*
 * Runs an inspector-set list of NGUI EventDelegates when the Btn_Base_Active press hooks fire, on
 * release or on press as eventTriggerType_ selects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UISystem
{
public class Btn_Active_NGUIEvent : Btn_Base_Active 
{
	public enum eEventTriggerType
	{
		ETT_NONE,
		ETT_PRESS_UP,
		ETT_PRESS_DOWN,
	}

	/// <summary>
	/// ETT_NONE matches neither override, so with it the delegates never run.
	/// </summary>
	[SerializeField]
	private eEventTriggerType eventTriggerType_ = eEventTriggerType.ETT_PRESS_UP;
	[SerializeField]
	[HideInInspector]
	private List<EventDelegate> onClickEvents_ = new List<EventDelegate>();

	public List<EventDelegate> OnClickEvents
	{
		get { return onClickEvents_; }
	}

	public override void PressUp()
	{
		if( eventTriggerType_ == eEventTriggerType.ETT_PRESS_UP )
			EventDelegate.Execute( onClickEvents_ );
	}

	public override void PressDown()
	{
		if( eventTriggerType_ == eEventTriggerType.ETT_PRESS_DOWN )
			EventDelegate.Execute( onClickEvents_ );
	}
}
}
