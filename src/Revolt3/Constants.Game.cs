using MyData.Data;
using Revolt3.Car;

namespace Revolt3
{
	/// <summary> The members of Constants that read the game data through DataManager or the user through GameManager. </summary>
	public static partial class Constants
	{
		#region Game data helpers
		/// <summary> The drawing (gacha) row of _type for the player's level. </summary>
		public static RV3_DrawingTable GetMyGachaTable(eDrawingType _type)
		{
			RV3_DrawingTable[] rows = DataManager.GetRV3_DrawingTables();
			int level = GameManager.Instance.UserData.Level;
			RV3_DrawingTable fallback = null;
			for (int i = 0; rows != null && i < rows.Length; ++i)
			{
				RV3_DrawingTable row = rows[i];
				if (row.DrawingType != _type) continue;
				if (row.StartLevel <= level && level <= row.EndLevel) return row;
				// past every range: the highest range below the level
				if (fallback == null || (row.EndLevel < level && row.EndLevel > fallback.EndLevel)) fallback = row;
			}
			return fallback;
		}

		/// <summary> Whether _car may race in the limit-mode group (it is one of the group's entry cars). </summary>
		public static bool GetLimitModeOpenState(RV3_LimitGroupTable _group, CarTableData _car)
		{
			if (_group == null || _car == null) return false;
			int joint = _car.CarJointID;
			return joint != 0 && (joint == _group.EnterCar1 || joint == _group.EnterCar2 || joint == _group.EnterCar3
				|| joint == _group.EnterCar4 || joint == _group.EnterCar5 || joint == _group.EnterCar6);
		}

		/// <summary> Whether the player can play limit stage _stageID of the group: owns an entry car and the stage is unlocked. </summary>
		public static bool GetLimitModeOpenState(RV3_LimitGroupTable _group, int _stageID)
		{
			if (_group == null) return false;
			User.Data user = GameManager.Instance.UserData;
			return user.CheckHaveCar(_group.EnterCar1, _group.EnterCar2, _group.EnterCar3, _group.EnterCar4, _group.EnterCar5, _group.EnterCar6)
				&& user.GetCampaignClearState(_stageID) >= 0;
		}

		/// <summary> Class icon (D, C, B, A, S) of the car's current grade: its body's start grade raised by its class-ups. </summary>
		public static string GetCarClassIcon(CarTableData _car)
		{
			string[] classStr = { "d", "c", "b", "a", "s" };
			int grade = GameManager.Instance.UserData.GetUpgradeLevel(_car, true);
			return "icon_" + classStr[UnityEngine.Mathf.Clamp(grade - 1, 0, classStr.Length - 1)] + "-class";
		}
		#endregion
	}
}
