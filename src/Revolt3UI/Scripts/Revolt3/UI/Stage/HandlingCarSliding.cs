/*
 * Turns a horizontal drag on this widget into CurrentDistance, counting only the touch that
 * pressed it, and eases the value back to zero at 360 units per second once released.
 */
using UnityEngine;

namespace Revolt3.UI.Stage
{
	public class HandlingCarSliding : MonoBehaviour
	{
		Transform mTrans;
		public float CurrentDistance = 0;
		public bool pressed = false;
		int currentTouchID;

		float returnToCenterSpeed = 360f;

		void OnEnable()
		{
			mTrans = transform;
		}
		void OnPress(bool v_pressed)
		{
			if (enabled && NGUITools.GetActive(gameObject))
			{
				if (pressed == v_pressed) return;
				pressed = v_pressed;

				if (pressed) currentTouchID = UICamera.currentTouchID;
				else currentTouchID = -1;
			}
		}

		void FixedUpdate()
		{
			if (pressed == false)
			{
				if(CurrentDistance != 0) {
					if(CurrentDistance > 0) {
						// In FixedUpdate deltaTime is the fixed step. With 0.02, a value of 10
						// drops to 2.8, then would pass zero on the next step and is clamped to 0.
						CurrentDistance -= returnToCenterSpeed * Time.deltaTime;
						if(CurrentDistance < 0) {
							CurrentDistance = 0;			
						}
					}
					else {
						CurrentDistance += returnToCenterSpeed * Time.deltaTime;
						if(CurrentDistance > 0) {
							CurrentDistance = 0;
						}
					}					
				}
			}
		}

		void OnDrag(Vector2 delta)
		{
			if (mTrans == null)
				return;
				
			if (currentTouchID != UICamera.currentTouchID) 
				return;
			
			
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
			CurrentDistance += delta.x;
		}
	}
}
