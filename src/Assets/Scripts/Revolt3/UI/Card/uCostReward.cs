using UnityEngine;
using MyData.Data;

// 주의!!!
// 카드상점의 코스트에 사용하지 '않습니다'.
// 뽑기에서의 코인/젬 보상 표기에 대해서만 사용합니다.

namespace Revolt3.UI.Card
{
	/// <summary>
	/// 코인 젬 보상을 표기한다.
	/// </summary>
	public class uCostReward : MonoBehaviour
	{
		[SerializeField]
		UILabel labTitle_;

		[SerializeField]
		UILabel labValue_;

		[SerializeField]
		UISprite icon_;

		public void Hide()
		{
			this.gameObject.SetActive(false);
		}

		/// <summary>
		/// 비용 가격을 표기한다.
		/// </summary>
		public void Set(eRewardType _Type, int _Value)
		{
			this.gameObject.SetActive(true);

			// Only Coin and Gem set the icon and title; any other type keeps whatever icon and
			// title were shown before, but the value below is still written.
			switch (_Type)
			{
				case eRewardType.Coin:
					icon_.spriteName = "icon_big-coins";
					labTitle_.text = (GameManager.GetString(Constants.STR.Coin));
					break;

				case eRewardType.Gem:
					icon_.spriteName = "icon_big-gems";
					labTitle_.text = (GameManager.GetString(Constants.STR.Gem));
					break;
			}

			// "#,0" groups thousands, so 12345 shows as "12,345" with the current culture's
			// separator.
			labValue_.text = _Value.ToString("#,0");
		}
	}

}
