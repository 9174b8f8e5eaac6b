/*
 * Fills three campaign reward slots from a stage row. The retry reward IDs are used on retry;
 * otherwise the first-clear IDs are used.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode.Campaign
{

	public class uRewards : MonoBehaviour
	{
		[SerializeField] private uRewardItem[] items_ = new uRewardItem[3];

		public void Set(RV3_CampaignModeTable _table, bool _retry)
		{
			// Index i feeds items_[i], so the serialized array needs at least three entries.
			int[] itemIndexes = new int[3];
			if (_retry) {
				itemIndexes[0] = _table.ClearRewardRetryIcon1;
				itemIndexes[1] = _table.ClearRewardRetryIcon2;
				itemIndexes [2] = _table.ClearRewardRetryIcon3;
			} else {
				itemIndexes[0] = _table.ClearRewardFirstIcon1;
				// The first clear has no second icon, and -1 makes that slot show a coin.
				itemIndexes[1] = -1;
				itemIndexes [2] = _table.ClearRewardFirstIcon3;
			}

			for (int i = 0; i < itemIndexes.Length; i++) {
				// A positive ID loads an item row, and zero or a negative ID shows a coin. A
				// missing row leaves the slot as it was.
				if (itemIndexes [i] > 0) {
					var itemTable = DataManager.GetRV3_ItemTable (itemIndexes [i]);

					if (itemTable != null) {
						items_[i].SetItem (itemTable);
					}
				} else {
					items_[i].SetCoin ();
				}
			}
		}

		public void OnClick_Rewards()
		{
        }
	}
}
