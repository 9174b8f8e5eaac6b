/*
 * Keeps the set of cars inside a box trigger in front of the owner and picks as target the one
 * whose direction is closest to the owner's forward. When the owner is the local player, it shows
 * or releases the targeting UI to match. Init sizes the trigger box, TriggerHandling is fed enter,
 * stay and exit events to update the set and recompute the target, and Stop clears the target
 * while the set is kept.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3;

namespace Revolt3.Race.Item
{
	public class TargettingModule
	{
		private BoxCollider targettingCollider;
		private GameObject owner;
		private GameObject target;
		public GameObject Target { get { return target; } }
		/// <summary>
		/// Cars currently inside the box. Being a set, repeated adds of the same car are harmless.
		/// </summary>
		private HashSet<GameObject> hashSet = new HashSet<GameObject>();


		/// <summary>
		/// Uses the first BoxCollider on the ItemController layer under the owner and moves it
		/// under the owner's root. The box is 50 wide, 10 tall and targettingRange deep, and its
		/// center is raised by half the height and pushed forward by half the depth plus 5. With a
		/// range of 40, the center z is 25, so the box spans from 5 to 45 ahead.
		/// </summary>
		public void Init(GameObject owner, float targettingRange)
		{
			this.owner = owner;
			hashSet.Clear();
			var _Array = owner.GetComponentsInChildren<BoxCollider>();
			for (int i = 0; i < _Array.Length; ++i)
			{
				if (_Array[i].gameObject.layer == Constants.Layer.ItemController)
				{
					targettingCollider = _Array[i];
					break;
				}
			}
			targettingCollider.enabled = true;
			targettingCollider.transform.parent = owner.transform;
			targettingCollider.size = new Vector3(50, 10, targettingRange);
			targettingCollider.center = new Vector3(0, targettingCollider.size.y / 2, targettingCollider.size.z / 2 + 5);
		}


		/// <summary>
		/// Sets the target directly, with no change to the set or the UI, so the next recompute
		/// overwrites it.
		/// </summary>
		public void SetTargetInMulti(GameObject _Target)
		{
			target = _Target;
		}


		/// <summary>
		/// Only the target is cleared, so the next trigger event recomputes from the cars still
		/// remembered in the set.
		/// </summary>
		public void Stop()
		{
			target = null;

			if(Library.Singleton<PlayerManager>.Instance.IsLocalPlayer(owner))
			{
				if (UISystem.uStage.UI != null)
					UISystem.uStage.UI.ReleaseTargettingUI();
			}
		}

		public void TriggerHandling(GameObject collisionObject, bool addTo)
		{
			// Only car collider boxes count. Each one resolves to its car controller's object, so
			// several colliders on one car map to a single entry, and the owner's own car is
			// skipped.
			if (collisionObject.layer != Constants.Layer.CarColliderBox)
				return;
			var _Target = collisionObject.GetComponent<Car.CarTriggerEvent>().CarControl.gameObject;

			if (_Target == owner)
				return;

			if (addTo)
			{
				hashSet.Add(_Target);
			}
			else
			{
				hashSet.Remove(_Target);
			}
			Targetting();
		}


		private void Targetting()
		{
			target = null;

			if (hashSet.Count != 0)
			{
				// Keeps the smallest angle seen, so with cars at 10° and 25° from forward the 10°
				// car wins. On a tie, the first car met in the set wins.
				float _AngleDiffer = float.MaxValue;

				foreach (var _Target in hashSet)
				{
					var _Dir = _Target.transform.position - owner.transform.position;
					var _CheckAngle = Vector3.Angle(owner.transform.forward, _Dir);
					if (_CheckAngle < _AngleDiffer)
					{
						_AngleDiffer = _CheckAngle;
						target = _Target;
					}
				}
			}

			// Only the local player's module drives the targeting UI.
			if(Library.Singleton<PlayerManager>.Instance.IsLocalPlayer(owner))
			{
				if (target == null)
				{
					if (UISystem.uStage.UI != null)
						UISystem.uStage.UI.ReleaseTargettingUI();
				}
				else
				{
					if (UISystem.uStage.UI != null)
						UISystem.uStage.UI.SetTargettingUI(target);
				}
			}
		}
	}
}
