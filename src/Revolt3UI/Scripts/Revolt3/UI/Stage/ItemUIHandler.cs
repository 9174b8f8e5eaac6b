/*
 * Controls the item HUD: a target marker that follows a world object, an item-use effect, and a
 * reward box counter with its sound, tween and flash. Update refreshes target tracking at most
 * every 0.02 seconds by projecting the target through the active game camera into the UI camera's
 * space.
 */
using UnityEngine;
using UISystem;

namespace Revolt3.UI.Stage
{
	public class ItemUIHandler : UIHandler
	{
		public UISprite TargetMarker;

		const float	updateTime = 0.02f;
		UnityEngine.Camera UICamera;

		[SerializeField] private GameObject		itemUseEffect_;
		[SerializeField] private UILabel		labItemCount_;
		[SerializeField] private MyTweenAni		tweenItemBox_;
		[SerializeField] private GameObject		objEFItemCount_;

		float						FollowTargetUpdateTime;
		Transform target;

		/// <summary>
		/// Init whole UI for item state.
		/// </summary>
		void Start() {

			if(UIManager.Instance != null)
			{
				UICamera = UIManager.Instance.GetMainUICamera();				
			}

			if(TargetMarker != null)
				TargetMarker.enabled = false;

			FollowTargetUpdateTime = Time.time;

			itemUseEffect_.SetActive(false);
			tweenItemBox_.Stop();
		}

		public void SetActiveItemUseEffect(bool _active) {
			itemUseEffect_.SetActive(_active);
		}

		public void SetTargetMarkerPosition(GameObject _target) {
			target = null;

			if(_target != null)
				target = _target.transform;

			if(target == null)
				TargetMarker.enabled = false;
			else {
				// The lock-on sound plays only when the marker goes from hidden to shown, not on
				// every retarget.
				if(TargetMarker.enabled == false)
					SoundMgr.Instance.PlayOnce(null, SoundMgr.eItemSound.TargetMarker, AudioRolloffMode.Linear);

				TargetMarker.enabled = true;
			}
		}

		public void HideTargetMarker() {
			TargetMarker.enabled = false;
			target = null;
		}

		public void SetRewardBoxCount(int _count) {
			labItemCount_.text = Values.MakeString("X ", _count.ToString());

			// A zero count, as sent by Reset, only updates the label to "X 0".
			if(_count > 0) {
				SoundMgr.PlayUISound(SoundMgr.eUISound.Item_Spanner);
				tweenItemBox_.Play();
				// The flash appears 0.35 seconds later, and EFItemCountOn hides it again after one
				// second.
				Invoke("EFItemCountOn", 0.35f);
			}
		}

		public void EFItemCountOn()
		{
			objEFItemCount_.SetActive(true);
			Invoke("EFItemCountOff", 1f);
		}

		private void EFItemCountOff()
		{
			objEFItemCount_.SetActive(false);
		}

		void Update() {
			if(FollowTargetUpdateTime > Time.time)
				return;

			FollowTargetUpdateTime = Time.time + updateTime;

			if(TargetMarker.enabled && target != null) {
				if(CameraManager.Instance == null) { return; }

				Camera cam = CameraManager.Instance.GetCurrentCamera();
				if(cam != null) {
					Vector3 screenPos = cam.WorldToScreenPoint(target.transform.position);
					// Screen coordinates from the game camera become world coordinates under the
					// UI camera, and z is flattened onto the UI plane.
					screenPos = UICamera.ScreenToWorldPoint(screenPos);
					screenPos.z = 0;

					TargetMarker.transform.position = screenPos;
				}
			}
		}

		public override void Reset() 
		{
			HideTargetMarker();
			SetRewardBoxCount(0);
			tweenItemBox_.Stop();
		}
	}
}
