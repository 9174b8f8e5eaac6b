using UnityEngine;
using MyData.Data;

namespace Revolt3.AI
{
	/// <summary> An AI car's settings: its driving table, its item use table and the levels of its race items. </summary>
	public class AIInfo : MonoBehaviour
	{
		public RV3_AICarSettingTable CarSetting { get; private set; }

		/// <summary> RV3_AIItemUseProbTable ID; 0: the car uses no items. </summary>
		public int ItemUseSetting { get; private set; }

		/// <summary> The settings of slot _slot (1 to 9) of an AI car group. </summary>
		public void Set(RV3_AICarGroupTable _table, int _slot, ref int[] _raceItemLevel)
		{
			int carSetting = 0;
			int itemSetting = 0;
			switch (_slot)
			{
				case 1: carSetting = _table.AICarSetting1; itemSetting = _table.AIItemSetting1; break;
				case 2: carSetting = _table.AICarSetting2; itemSetting = _table.AIItemSetting2; break;
				case 3: carSetting = _table.AICarSetting3; itemSetting = _table.AIItemSetting3; break;
				case 4: carSetting = _table.AICarSetting4; itemSetting = _table.AIItemSetting4; break;
				case 5: carSetting = _table.AICarSetting5; itemSetting = _table.AIItemSetting5; break;
				case 6: carSetting = _table.AICarSetting6; itemSetting = _table.AIItemSetting6; break;
				case 7: carSetting = _table.AICarSetting7; itemSetting = _table.AIItemSetting7; break;
				case 8: carSetting = _table.AICarSetting8; itemSetting = _table.AIItemSetting8; break;
				case 9: carSetting = _table.AICarSetting9; itemSetting = _table.AIItemSetting9; break;
			}
			Set(DataManager.GetRV3_AICarSettingTable(carSetting), itemSetting, ref _raceItemLevel);
		}

		public void Set(RV3_AICarSettingTable _carSetting, int _itemUseSetting, ref int[] _raceItemLevel)
		{
			CarSetting = _carSetting;
			ItemUseSetting = _itemUseSetting;
			if (_carSetting != null)
			{
				int[] groupLevel = { _carSetting.AICarItem1GroupLevel, _carSetting.AICarItem2GroupLevel, _carSetting.AICarItem3GroupLevel };
				CarManager.Instance.SetRaceItemLevel(groupLevel, ref _raceItemLevel);
			}
		}
	}
}
