/*
 * Button that opens the main UI screen chosen in mainUI_ on release, in place of the event-list
 * behaviour of Btn_NGUIEvent.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
public class Btn_OpenMainUI : Btn_NGUIEvent 
{
	[SerializeField]
	private eMainUI mainUI_;

	public override void PressUp()
	{
		UIManager.Instance.OpenMainUI( mainUI_ );
	}
}
}
