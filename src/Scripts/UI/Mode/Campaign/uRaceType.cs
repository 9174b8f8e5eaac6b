/*
 * Keeps the speed and item race buttons in sync with one chosen play type. The state is held in
 * statics, so every instance shares it. PlayType holds the type currently shown. selectedPlayType_
 * holds the player's own click and outranks any default passed to SetType until Reset clears it.
 * OnEnable reapplies PlayType so the buttons match the shared state.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode.Campaign
{

	public class uRaceType : MonoBehaviour
	{
		[SerializeField] private uRaceModeBtn btnSpeedRace_ = null;
		[SerializeField] private uRaceModeBtn btnItemRace_ = null;

        /// <summary>
        /// Static and written by both Set helpers, so every instance sees the type that was applied
        /// last.
        /// </summary>
        public static ePlayType PlayType = ePlayType.None;

		private static ePlayType selectedPlayType_ = ePlayType.None;

		private void OnEnable()
		{
			SetType (PlayType);
		}

		/// <summary>
		/// Clears only the player's pick. PlayType keeps its value.
		/// </summary>
		public static void Reset()
		{
			selectedPlayType_ = ePlayType.None;
		}

		/// <summary>
		/// Example: if the player clicked Item earlier and the table default is Speed, Item is
		/// shown.
		/// </summary>
		public void SetType(ePlayType _type)
		{
			if (selectedPlayType_ != ePlayType.None) {
				SetPlayType (selectedPlayType_);
			} else {
				SetPlayType (_type);
			}
		}

		/// <summary>
		/// A None type changes neither the buttons nor PlayType.
		/// </summary>
		private void SetPlayType(ePlayType _type)
		{
			if (_type == ePlayType.Speed) {
				SetSpeedRace ();
			} else if (_type == ePlayType.Item) {
				SetItemRace ();
			}
		}

		public void OnClick_SpeedRace()
		{
			SetSpeedRace ();
			selectedPlayType_ = ePlayType.Speed;
		}

		public void OnClick_ItemRace()
		{
			SetItemRace ();
			selectedPlayType_ = ePlayType.Item;
		}

		private void SetSpeedRace()
		{
			btnSpeedRace_.Select (true);
			btnItemRace_.Select (false);

			PlayType = ePlayType.Speed;
		}

		private void SetItemRace()
		{
			btnItemRace_.Select (true);
			btnSpeedRace_.Select (false);

            PlayType = ePlayType.Item;
		}
	}
}
