/*
 * Drives three race-status HUD markers: a wrong-way sprite shown or hidden directly, an item
 * marker that pulses while shown, and a warning marker that blinks and hides itself after two
 * seconds. Show calls restart a marker's alpha tween from the beginning. Hide calls only change
 * the tween style, so the object stays active until the matching Disable method or Reset turns it
 * off.
 */
namespace Revolt3.UI.Stage
{
	using UnityEngine;
	using System.Collections;

	public class RaceStatusHandler : UIHandler 
	{
		[SerializeField] private UISprite		wrongWayMarker_;

		[SerializeField] private GameObject		itemMarker_;
		[SerializeField] private GameObject 	warningMarker_;

		int SelectMarker = 0;

		float displayDuration = 3f;

		void Awake() 
		{
			wrongWayMarker_.gameObject.SetActive(false);

			displayDuration = MyData.Data.DataManager.GetRV3_GlobalWeightTable_REAL(Constants.GlobalWeight_REAL.RaceSignViewTime).Value;
		}

		public override void Reset()
		{
			gameObject.SetActive(true);

			if(wrongWayMarker_)
				wrongWayMarker_.gameObject.SetActive(false);

			itemMarker_.SetActive(false);
			warningMarker_.SetActive(false);

			SelectMarker = 0;
		}

		public void DisplayItemMarker(bool _show) {
			if(_show) {
				// Repeated show calls return here, so a running pulse is not restarted.
				if(itemMarker_.activeSelf)
					return;

				itemMarker_.SetActive(true);

				TweenAlpha tw = itemMarker_.GetComponent<TweenAlpha>();
				tw.ResetToBeginning();
				tw.style = UITweener.Style.PingPong;
				tw.PlayForward();
			}
			else {
				if(!itemMarker_.activeSelf)
					return;

				TweenAlpha tw = itemMarker_.GetComponent<TweenAlpha>();
				// Switching to Once lets the current fade pass finish and stop instead of
				// reversing.
				tw.style = UITweener.Style.Once;
			}
		}

		public void DisableItemMarker() {
			itemMarker_.SetActive(false);
		}

		bool _warningOffDelay = false;
		public void DisplayWarningMarker(bool _show) {
			if(_show) {
				if(warningMarker_.activeSelf)
					return;

				if(_warningOffDelay) {
					// A pending auto-hide from an earlier show is cancelled so it cannot cut the
					// new display short. Stopping by name works because it was started by name.
					StopCoroutine("WarningMarkerOff");
					_warningOffDelay = false;
				}

				warningMarker_.SetActive(true);
				
				TweenAlpha tw = warningMarker_.GetComponent<TweenAlpha>();
				tw.ResetToBeginning();
				tw.style = UITweener.Style.Loop;
				tw.PlayForward();

				StartCoroutine("WarningMarkerOff");
			}
			else {
				if(!warningMarker_.activeSelf)
					return;

				TweenAlpha tw = warningMarker_.GetComponent<TweenAlpha>();
				tw.style = UITweener.Style.Once;
			}
		}

		IEnumerator WarningMarkerOff() {
			_warningOffDelay = true;
			yield return new WaitForSeconds(2);

			DisplayWarningMarker(false);
		}

		public void DisableWarningMarker() {
			warningMarker_.SetActive(false);
		}

		public void DisplayWrongWayMarker(bool _show) 
		{
			if(wrongWayMarker_)
				wrongWayMarker_.gameObject.SetActive(_show);
		}
	}
}
