/*
 * Water bomb item. While active, it subscribes to its item controller's trigger events and
 * forwards them to a TargettingModule that tracks the nearest-to-forward car. On use it spends a
 * charge, unsubscribes, and fires a projectile that either follows the locked target or flies on a
 * parabola. During live play it records the target's ranking for replay, and in replay mode it
 * takes the target from that record. Activate subscribes, and Use and Reset unsubscribe.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;
using Revolt3.Projectile;

namespace Revolt3.Race.Item
{
	public class WaterBomb : Base
	{
		public struct TableData
		{
			public float TargetRange;
			public float ShootAngle;
			public float ShootSpeed;
			public float Duration;
			public float ExplosionRange;
			public float StopTime;
		}

		private TableData data_;
		private TargettingModule targettingModule;

		private Revolt3.Car.CarController ownerCarCtrl_;
		/// <summary>
		/// Guards subscribe and unsubscribe so the handlers are never added or removed twice.
		/// </summary>
		private bool IsLinkedDelegate;

		public WaterBomb()
		{
			Type = TYPE.WaterBomb;
			SetLevel(0);

			targettingModule = new TargettingModule();
			IsLinkedDelegate = false;
			// Set after SetLevel and module creation, so a new water bomb starts with one charge.
			Count = 1;
		}

		public override void SetLevel(int _Lv)
		{
			Lv_ = _Lv + 1;

			int _TierNum = (int)Type;
			RV3_ItemStatTable _TableData = DataManager.GetRV3_ItemStatTable(_TierNum, Lv_);
			if(_TableData == null)
			{
				Debug.LogError("!!! WaterBomb : Table Load failed(Lv = " + Lv_);
				return;
			}

			data_.TargetRange = _TableData.ItemStatValue1;
			data_.ShootAngle = _TableData.ItemStatValue2;
			data_.ShootSpeed = _TableData.ItemStatValue3;
			data_.Duration = _TableData.ItemStatValue4;
			data_.ExplosionRange = _TableData.ItemStatValue5;
			data_.StopTime = _TableData.ItemStatValue6;
		}

		public override void Use()
		{
			if(IsUsable == false)
				return;

			Count--;
			
			// Unsubscribing first stops any further trigger events from changing the target that
			// is read below.
			ReleaseDelegate();

			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.WaterBomb_Fire);

			ownerCarCtrl_ = Owner.GetComponent<Revolt3.Car.CarController>();

			if(GameManager.Instance.RaceManager.ProjectileManager != null)
			{
				Revolt3.Projectile.Projectile _Projectile = GameManager.Instance.RaceManager.ProjectileManager.Get(TYPE.WaterBomb);

				GameObject _TargetObj = null;
				// In replay mode the recorded target ranking is resolved back to a player object.
				// In live play the target's ranking is recorded as an sbyte, or -1 when there is
				// no target.
				if(ReplayMgr.Ins.IsReplayMode_)
				{
					_TargetObj = Library.Singleton<PlayerManager>.Instance.GetPlayerObj(ownerCarCtrl_.GetReplayItemTarget());
				}
				else
				{
					if(targettingModule.Target != null)
						_TargetObj = targettingModule.Target;

					if(_TargetObj != null)
					{
						sbyte targetRanking = (sbyte)_TargetObj.GetComponent<Revolt3.Car.CarController>().RaceInfo.Ranking;
						ownerCarCtrl_.SetReplayItemEvent(targetRanking);
					}
					else
					{
						ownerCarCtrl_.SetReplayItemEvent(-1);
					}
				}

				MoveStrategy _Way;
				Transform _Target = null;
				// With no target, the bomb flies on a Parabola at the table speed. With a target,
				// it uses FollowTarget at one tenth of that speed, for example 200 becomes 20.
				if(_TargetObj == null)
				{
					_Way = new Parabola(data_.ShootAngle, data_.ShootSpeed);
				}
				else
				{
					_Way = new FollowTarget(data_.ShootAngle, data_.ShootSpeed / 10);
					_Target = _TargetObj.transform;
				}

				// The target transform stays null for the parabola case. The WaterPrison payload
				// carries the explosion range and stop time.
				_Projectile.Initialize(
					Type,
					Revolt3.Projectile.Projectile.ShootPos.Forward,
					data_.Duration,
					_Way,
					Owner.transform,
					_Target,
					Effect.EffectType.WaterBombExplosion,
					new WaterPrison(_Projectile.gameObject, data_.ExplosionRange, data_.StopTime)
				);
			}

			// Runs even when no projectile manager exists, clearing the target and the local
			// player's targeting UI.
			targettingModule.Stop();
		}

		/// <summary>
		/// True only when the current target is the local player's car.
		/// </summary>
		public bool GetAIDelay()
		{
			if(GetTarget() == null)
				return false;

			Revolt3.Car.CarController _Ctrl = GetTarget().GetComponent<Revolt3.Car.CarController>();
			if(_Ctrl.ControlType == Car.CarController.Control.LocalPlayer)
				return true;

			return false;
		}

		/// <summary>
		/// Clears the target and unsubscribes, so a reset item no longer reacts to triggers.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			targettingModule.Stop();
			ReleaseDelegate();
		}

		public override void Restart()
		{
			Reset();
		}

		public GameObject GetTarget()
		{
			return targettingModule.Target;
		}

		public void SetTargetInMulti(GameObject _Target)
		{
			targettingModule.SetTargetInMulti(_Target);													
		}

		#region Active, Deactive
		/// <summary>
		/// Order matters: the base activation runs first, then the module is initialised with
		/// TargetRange, then the controller is stored before RegistDelegate uses it.
		/// </summary>
		public override void Activate(Revolt3.Car.ItemController ItemController)
		{
			base.Activate(ItemController);
			targettingModule.Init(Owner, data_.TargetRange);
			itemController = ItemController;
			RegistDelegate();
		}

		private void RegistDelegate()
		{
			if (IsLinkedDelegate == true)
				return;

			IsLinkedDelegate = true;
			itemController.onTriggerEnterDelegate += OnTriggerEnter;
			itemController.onTriggerStayDelegate += OnTriggerStay;
			itemController.onTriggerExitDelegate += OnTriggerExit;
		}

		private void ReleaseDelegate()
		{
			if (IsLinkedDelegate == false)
				return;

			IsLinkedDelegate = false;
			itemController.onTriggerEnterDelegate -= OnTriggerEnter;
			itemController.onTriggerStayDelegate -= OnTriggerStay;
			itemController.onTriggerExitDelegate -= OnTriggerExit;
		}

		public void OnTriggerEnter(Collider other)
		{
			// Enter and Stay both add the car, since the set ignores duplicates. All three
			// handlers do nothing while the item is not usable.
			if(IsUsable == false)
				return;

			targettingModule.TriggerHandling(other.gameObject, true);
		}

		public void OnTriggerStay(Collider other)
		{
			if(IsUsable == false)
				return;

			targettingModule.TriggerHandling(other.gameObject, true);
		}

		public void OnTriggerExit(Collider other)
		{
			if(IsUsable == false)
				return;

			targettingModule.TriggerHandling(other.gameObject, false);
		}
		#endregion
	}
}
