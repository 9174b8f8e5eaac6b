/*
 * Shows a campaign stage's clear goal and its two bonus missions. Set reads the table row and
 * picks either the boss-win view or the rank view, then builds a two-line bonus text. The open and
 * close handlers only toggle the bonus panel. No field is null-checked, so every serialized
 * reference has to be assigned.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode.Campaign
{
	using Revolt3;

	public class uMission : MonoBehaviour
	{
		[SerializeField] private GameObject objBoss_ = null;
		[SerializeField] private GameObject objRank_ = null;
		[SerializeField] private GameObject objBonusMission_ = null;

		[SerializeField] private UILabel labIn_ = null;
		[SerializeField] private uBoldLabel labValue_ = null;

		[SerializeField] private UILabel labValueBonusMission_ = null;

		/// <summary>
		/// The base value is cast to int before it is shown as a rank.
		/// </summary>
		public void Set(RV3_CampaignModeTable _modeTable)
		{
			if (_modeTable.StageClearBaseType == eStageClearType.Boss) {
				SetBossWin ();
			}
			else {
				SetRank ((int)_modeTable.StageClearBaseValue);
			}

			SetBonusMission (_modeTable.StageClearSubType1, (int)_modeTable.StageClearSubValue1,
				_modeTable.StageClearSubType2, (int)_modeTable.StageClearSubValue2);
		}
			
		/// <summary>
		/// Shows the boss goal and hides the rank view; the two objects are always toggled as a
		/// pair.
		/// </summary>
		private void SetBossWin()
		{
			objRank_.SetActive (false);
			objBoss_.SetActive (true);
		}

		/// <summary>
		/// Adds an ordinal suffix only to ranks 1 to 3. For example, 2 becomes "2" followed by the
		/// ND string, while 4 stays "4".
		/// </summary>
		private void SetRank (int _rank)
		{
			objRank_.SetActive (true);
			objBoss_.SetActive (false);

			labIn_.text = "in";

			string val = _rank.ToString();
			if (_rank == 1) {
				val = Values.MakeString(val, Constants.STR.ST);
			} else if (_rank == 2) {
				val = Values.MakeString(val, Constants.STR.ND);
			} else if (_rank == 3) {
				val = Values.MakeString(val, Constants.STR.RD);
			}

			labValue_.Set (uBoldLabel.eBoldPos.Front, uBoldLabel.eBoldType.Big, val);
		}

		/// <summary>
		/// Builds "&lt;MissionNum 1&gt; : &lt;type&gt; &lt;count&gt;", then a newline, then the
		/// same pattern for mission 2. MissionNum is a localized format string that takes the
		/// mission number as {0}.
		/// </summary>
		private void SetBonusMission (eStageClearSubType _type1, int _count1, eStageClearSubType _type2, int _count2)
		{
			string missionResult = string.Empty;

			string missionType = GetMissionType(_type1);

			missionResult = Values.MakeString(string.Format(GameManager.GetString(Constants.STR.MissionNum), 1)," : ",missionType," ",_count1.ToString(),"\n");

			missionType = GetMissionType(_type2);
			missionResult = Values.MakeString(missionResult, string.Format(GameManager.GetString(Constants.STR.MissionNum), 2)," : ", missionType," ",_count2.ToString());

			labValueBonusMission_.text = missionResult;
		}

		/// <summary>
		/// Returns the enum's own name for the five listed types, Drift included. Any other value
		/// yields null.
		/// </summary>
		private string GetMissionType(eStageClearSubType _type)
		{
			if (_type == eStageClearSubType.PerfectRace) {
				return _type.ToString();
			} else if (_type == eStageClearSubType.NearMiss) {
				return _type.ToString();
			} else if (_type == eStageClearSubType.NitroMaxUse) {
				return _type.ToString();
			} else if (_type == eStageClearSubType.Jump) {
				return _type.ToString();
			} else if (_type == eStageClearSubType.Drift) {
				return _type.ToString();
			} else {
				return null;
			}
		}

		public void OnClick_OpenBonusMission()
		{
			objBonusMission_.SetActive (true);
		}

		public void OnClick_CloseBonusMission()
		{
			objBonusMission_.SetActive (false);
		}
	}
}
