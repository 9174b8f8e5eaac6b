/*
 * Btn_Base subclass that runs its inspector-set EventDelegate list on release or on press, as
 * eventTriggerType_ selects; ETT_NONE runs none.
 */
using System.Collections.Generic;
using UnityEngine;
using Revolt3;

namespace UISystem
{
public class Btn_NGUIEvent : Btn_Base 
{
	public enum eEventTriggerType
	{
		ETT_NONE,
		ETT_PRESS_UP,
		ETT_PRESS_DOWN,
	}

	[SerializeField]
	private eEventTriggerType eventTriggerType_ = eEventTriggerType.ETT_PRESS_UP;

	[SerializeField]
	[HideInInspector]
	private List<EventDelegate> onClickEvents_ = new List<EventDelegate>();


	protected override void OnAwake()
	{
		if (BtnImg != null)
		{
			// With no normal sprite name configured, the sprite shown at Awake becomes the normal
			// one, so releases and Enable restore it.
			if( NormalImg == null || NormalImg.Equals(string.Empty) )
			{
				NormalImg = BtnImg.spriteName;
			}
		}
	}

	void OnEnable()
	{
	}

	
	public List<EventDelegate> OnClickEvents
	{
		get { return onClickEvents_; }
	}

	public override void PressUp()
	{
		if( eventTriggerType_ == eEventTriggerType.ETT_PRESS_UP )
		{
			base.PressUp();

			EventDelegate.Execute( onClickEvents_ );
		}
	}

	public override void PressDown()
	{
		if( eventTriggerType_ == eEventTriggerType.ETT_PRESS_DOWN )
		{
			base.PressDown();

			EventDelegate.Execute( onClickEvents_ );
		}
	}
}
}
