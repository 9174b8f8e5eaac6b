/*
 * Fills the campaign stage's bottom bar from one campaign mode table row. It passes the row to the
 * bonus-mission panel, sets the race-type selector from the stage's default race, and shows the
 * tutorial arrow when asked. Each of the three child references may be left unassigned, and an
 * unassigned one is skipped.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode.Campaign
{

	public class uBottomMenu : MonoBehaviour
	{
		[SerializeField] private uRaceType raceType_ = null;
		[SerializeField] private uBonusMissionInfo bonusMissionInfo_ = null;
		[SerializeField] private GameObject objTutorialArrow_ = null;

		/// <summary>
		/// Call once per stage display; it can be called again, because every step overwrites the
		/// state left by the previous call.
		/// </summary>
		public void Set(RV3_CampaignModeTable _modeTable, bool _tutorial)
		{
			if (bonusMissionInfo_ != null) {
				bonusMissionInfo_.Set (_modeTable);
			}

			if (raceType_ != null) {
				// The selector can still show a different type than this default, because
				// uRaceType.SetType prefers a type the player picked earlier.
				raceType_.SetType(GetType(_modeTable.DefaultRaceSelect));
			}

			if (objTutorialArrow_ != null) {
				objTutorialArrow_.SetActive (_tutorial);
			}
		}

		/// <summary>
		/// Maps the table's race type onto the selector's play type: None maps to None, ItemRace
		/// maps to Item, and every other race type falls through to Speed.
		/// </summary>
		private ePlayType GetType(eRaceType _type)
		{
			if (_type == eRaceType.None) {
				return ePlayType.None;
			} else if (_type == eRaceType.ItemRace) {
				return ePlayType.Item;
			} else {
				return ePlayType.Speed;
			}
		}
	}
}
