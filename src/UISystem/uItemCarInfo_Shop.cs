/*
 * Adds a kit count label to the car info panel and clears it on release.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
	public class uItemCarInfo_Shop : uItemCarInfo 
	{
		[SerializeField]
		UILabel		labKitCount_;

		public void SetItemCount ( int _count )
		{
			// Pads to at least two digits, so 5 shows "05".
			labKitCount_.text = _count.ToString ( "00" );
		}

		public override void Release()
		{
			base.Release ();

			labKitCount_ = null;
		}
	}
}
