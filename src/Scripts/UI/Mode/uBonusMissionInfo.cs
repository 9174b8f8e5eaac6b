/*
 * Writes the stage's two bonus missions into two labels. Each label uses a localized format string
 * picked from the mission type, filled with that mission's value.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode
{
	using Revolt3;

	public class uBonusMissionInfo : MonoBehaviour
	{
		[SerializeField] private UILabel labMission1_ = null;
		[SerializeField] private UILabel labMission2_ = null;

		public void Set(RV3_CampaignModeTable _modeTable)
		{
			var lcType = GetMissionType (_modeTable.StageClearSubType1);
			if (lcType != null) {
				// The format string receives the sub value as {0}.
				labMission1_.text = string.Format( lcType, _modeTable.StageClearSubValue1);
			} else {
				// A type with no format string clears the label instead of keeping earlier text.
				labMission1_.text = string.Empty;
			}

			lcType = GetMissionType (_modeTable.StageClearSubType2);
			if (lcType != null) {
				labMission2_.text = string.Format( lcType, _modeTable.StageClearSubValue2);
			} else {
				labMission2_.text = string.Empty;
			}
		}
			
		/// <summary>
		/// Only four types map to text here. Drift and any other type return null, so their label
		/// ends up empty.
		/// </summary>
		private string GetMissionType(eStageClearSubType _type)
		{
			if (_type == eStageClearSubType.PerfectRace) {
				return Constants.STR.BonusMission_PerfectRace;
			} else if (_type == eStageClearSubType.NearMiss) {
				return Constants.STR.BonusMission_NearMiss;
			} else if (_type == eStageClearSubType.NitroMaxUse) {
				return Constants.STR.BonusMission_Nitro;
			} else if (_type == eStageClearSubType.Jump) {
				return Constants.STR.BonusMission_Jump;
			} else {
                return null;
			}
		}
	}
}
