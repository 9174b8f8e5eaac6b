/*
 * Lays out one Grand Prix reward tier: the rank or rank range, a qualification text, and up to
 * three reward icons with amounts. These are placed side by side and then centered on the last
 * reward with a positive amount.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode
{

	public class uRewardItem : MonoBehaviour
	{
		[SerializeField] private UILabel labTitleTop_ = null;
		[SerializeField] private UILabel labRank_ = null;
		[SerializeField] private UILabel labRank_Str_ = null;
		[SerializeField] private uAlignCenter alignCenter_ = null;

		[SerializeField] private UISprite[] iconReward_ = null;
		[SerializeField] private uWidgetWithLabel[] wwlReward_ = null;

		[SerializeField] private UILabel labDesc_ = null;

		private void Start ()
		{
			labTitleTop_.text = Revolt3.GameManager.GetString (Revolt3.Constants.STR.TOP);
		}
		
		public void Set(RV3_WGPRewardTable _table)
		{
			// Ranks 1 to 3 show a digit plus a suffix. Any other start shows a range, for example
			// "11 ~ 50", with no suffix.
			switch (_table.RankStart) {
			case 1:
				labRank_.text = "1";
                    labRank_Str_.text = Revolt3.Constants.STR.ST;
				break;
			case 2:
				labRank_.text = "2";
                    labRank_Str_.text = Revolt3.Constants.STR.ND;
                    break;
			case 3:
				labRank_.text = "3";
                    labRank_Str_.text = Revolt3.Constants.STR.RD;
                    break;
			default:
				labRank_.text = Values.MakeString(_table.RankStart.ToString("#,0")," ~ ",_table.RankEnd.ToString("#,0"));
				labRank_Str_.text = string.Empty;
				break;
			}

			// The localized text takes the tier's last rank as {0}.
			labDesc_.text = string.Format (Revolt3.GameManager.GetString (Revolt3.Constants.STR.Qualify_within_the_top), _table.RankEnd.ToString("#,0"));

			// posX accumulates each reward's maximum width plus 25 as a gap. For example, widths
			// 40 and 60 place the second reward at 65 and the third at 150.
			float posX = 0;
			UIWidget lastWidget = null;

			iconReward_ [0].spriteName = Revolt3.Constants.GetRewardIconName(_table.RewardType1);
			wwlReward_ [0].text_ = _table.RewardValue1.ToString ("#,0");
			// The offset grows even when this reward is then hidden.
			posX += wwlReward_ [0].maxSize_ + 25f;
			if (_table.RewardValue1 > 0) {
				lastWidget = iconReward_ [0];
			} else {
				wwlReward_ [0].SetActive (false);
			}

			iconReward_ [1].spriteName = Revolt3.Constants.GetRewardIconName(_table.RewardType2);
			wwlReward_ [1].text_ = _table.RewardValue2.ToString ("#,0");
			wwlReward_ [1].SetPos (new Vector3 (posX, 0, 0));
			posX += wwlReward_ [1].maxSize_ + 25f;
			if (_table.RewardValue2 > 0) {
				lastWidget = iconReward_ [1];
			} else {
				wwlReward_ [1].SetActive (false);
			}

			iconReward_ [2].spriteName = Revolt3.Constants.GetRewardIconName(_table.RewardType3);
			wwlReward_ [2].text_ = _table.RewardValue3.ToString ("#,0");
			wwlReward_ [2].SetPos (new Vector3 (posX, 0, 0));
			if (_table.RewardValue3 > 0) {
				lastWidget = iconReward_ [2];
			} else {
				wwlReward_ [2].SetActive (false);
			}

			// lastWidget stays null if all three amounts are zero or less.
			alignCenter_.lastWidget_ = lastWidget;

			alignCenter_.Set ();
		}
	}
}
