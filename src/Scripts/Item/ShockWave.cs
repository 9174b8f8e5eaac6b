/*
 * Shock wave item. It loads its per-level stats from the item stat table into a struct. On use it
 * spends one charge, plays the fire sound and hands the owner and those stats to the projectile
 * manager's shock wave object. A helper for AI reports when the owner is behind the local player
 * and close enough to hold the shot.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace Revolt3.Race.Item
{
	public class ShockWave : Base
	{
		public struct TableData{
			public float shotTime;
			public float shotSpeed;
			public float explosionPower;
			public float explosionRange;
			public float explosionUpward;
			public float stopTime;
			public float SlowTime;
			public float SlowRate;
			public float warningDistance;
		}
		
		private TableData data_;

		public ShockWave()
		{
			Type = TYPE.ShockWave;
			SetLevel(0);
		}
		
		/// <summary>
		/// The level passed in is zero-based, and Lv_ stores it plus one, so SetLevel(0) looks up
		/// the level 1 row for this item type. If the row is missing, an error is logged and data_
		/// keeps its previous values, which are all zero right after construction.
		/// </summary>
		public override void SetLevel(int _Lv)
		{
			Lv_ = _Lv + 1;
			int _TierNum = (int)Type;
			RV3_ItemStatTable _TableData = DataManager.GetRV3_ItemStatTable(_TierNum, Lv_);
			if(_TableData == null)
			{
				Debug.LogError("!!! ShockWave : Table Load failed(Lv = " + Lv_);
				return;
			}

			// Table columns map by position, with ItemStatValue1 to 9 filling the fields in their
			// declared order.
			data_.shotTime = _TableData.ItemStatValue1;
			data_.shotSpeed = _TableData.ItemStatValue2;
			data_.explosionPower = _TableData.ItemStatValue3;
			data_.explosionRange = _TableData.ItemStatValue4;
			data_.explosionUpward = _TableData.ItemStatValue5;
			data_.stopTime = _TableData.ItemStatValue6;
			data_.SlowTime = _TableData.ItemStatValue7;
			data_.SlowRate = _TableData.ItemStatValue8;
			data_.warningDistance = _TableData.ItemStatValue9;
		}

		public override void Reset()
		{
			base.Reset();
		}
		public override void Restart()
		{
			Reset();
		}

		public override void Use()
		{
			if(IsUsable == false)
				return;

			// The charge is spent before the projectile manager is checked, so it is consumed even
			// when no manager exists.
			Count--;

			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Shokeball_Fire);

			if(GameManager.Instance.RaceManager.ProjectileManager != null)
				GameManager.Instance.RaceManager.ProjectileManager.GetShockWave().Use(Owner, data_);
		}


		/// <summary>
		/// Returns true only when the owner's ranking number is larger than the local player's and
		/// the two are closer than warningDistance. For example, owner 3rd, player 2nd, 20 units
		/// apart and warningDistance 30 gives true.
		/// </summary>
		public bool GetAIDelay()
		{
			Revolt3.Car.CarController _Ctrl = Owner.GetComponent<Revolt3.Car.CarController>();
			if(_Ctrl.RaceInfo.Ranking > Revolt3.Library.Singleton<PlayerManager>.Instance.LocalPlayer.RaceInfo.Ranking)
			{
				Vector3 _AISelfPos = _Ctrl.Position;
				Vector3 _PlayerPos = Revolt3.Library.Singleton<PlayerManager>.Instance.LocalPlayer.Position;

				if(Vector3.Distance(_PlayerPos, _AISelfPos) < data_.warningDistance)
					return true;

				return false;
			}
			return false;
		}
	}
}
