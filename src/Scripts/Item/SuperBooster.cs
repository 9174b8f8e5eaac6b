/*
 * Super booster item. It loads torque, booster time and duration from the item stat table, and on
 * use spends one charge and passes those values to the owner's car controller, which is found
 * through GetComponentInParent.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace Revolt3.Race.Item
{
	public class SuperBooster : Base
	{
		public struct TableData{
			public float Torgue;
			public float boosterTime;
			public float durationTime;
		}
		
		private TableData data_;

		public SuperBooster()
		{
			Type = TYPE.SuperBooster;
			SetLevel(0);
		}
		
		public override void SetLevel(int _Lv)
		{
			Lv_ = _Lv + 1;
			int _TierNum = (int)Type;
			RV3_ItemStatTable _TableData = DataManager.GetRV3_ItemStatTable(_TierNum, Lv_);
			if(_TableData == null)
			{
				Debug.LogError("!!! SuperBooster : Table Load failed(Lv = " + Lv_);
				return;
			}

			// The first three table columns map to the three fields in declared order.
			data_.Torgue = _TableData.ItemStatValue1;
			data_.boosterTime = _TableData.ItemStatValue2;
			data_.durationTime = _TableData.ItemStatValue3;
		}
		
		public override void Use()
		{
			if(IsUsable == false)
				return;

			Count--;

			Revolt3.Car.CarController _Ctrl = Owner.GetComponentInParent<Revolt3.Car.CarController>();
			_Ctrl.UseSuperBooster(data_);
		}
	}
}
