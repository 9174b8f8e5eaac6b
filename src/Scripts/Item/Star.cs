/*
 * Star item. It reads a debuff time and an all-player flag from the item stat table. On use it
 * passes them, with the owner car's current ranking, to the CarEvent_Star component under that
 * car.
 */
using UnityEngine;
using MyData.Data;

namespace Revolt3.Race.Item
{	
	public class Star : Base
	{
		public struct TableData{
			public int Level;
			public float debuffTime;
			public int IsAllPlayer;
		}

		private TableData data_;

		public Star()
		{
			Type = TYPE.Star;
			SetLevel(0);
		}
		public override void SetLevel(int _Lv)
		{
			Lv_ = _Lv + 1;
			// Level is stored before the table lookup, so it holds the one-based level even when
			// the lookup fails.
			data_.Level = Lv_;
			int _TierNum = (int)Type;
			RV3_ItemStatTable _TableData = DataManager.GetRV3_ItemStatTable(_TierNum, Lv_);
			if(_TableData == null)
			{
				Debug.LogError("!!! Star : Table Load failed(Lv = " + Lv_);
				return;
			}

			data_.debuffTime = _TableData.ItemStatValue1;
			// The table value is a float and is truncated to int here, for example 1.0 becomes 1.
			data_.IsAllPlayer = (int)_TableData.ItemStatValue2;
		}

		public override void Use()
		{
			if(IsUsable == false)
				return;

			// The charge is spent before the Owner and car checks, so it is lost if either of them
			// is missing.
			Count--;

			if(Owner == null)
				return;
			
			Revolt3.Car.CarController _CarCtrl = Owner.GetComponentInParent<Revolt3.Car.CarController>();
			if(_CarCtrl == null)
				return;

			Revolt3.Car.CarEvent_Star _Star = _CarCtrl.GetComponentInChildren<Revolt3.Car.CarEvent_Star>();
			_Star.Use(data_, _CarCtrl.RaceInfo.Ranking);
			
			SoundMgr.Instance.PlayOnce(Owner, SoundMgr.eItemSound.Star_Fire);
		}

		/// <summary>
		/// True for every car whose controller is not the local player's.
		/// </summary>
		public bool GetAIDelay()
		{
			Revolt3.Car.CarController _Ctrl = Owner.GetComponentInParent<Revolt3.Car.CarController>();
			if(_Ctrl.ControlType != Car.CarController.Control.LocalPlayer)
				return true;

			return false;
		}
	}
}
