/*
 * Shows one mail reward by activating the widget that matches the reward type and writing the
 * amount. Items are looked up in the item table and drawn either as a piece count or as a shrunken
 * material icon. An unknown type hides this whole object. Nothing here deactivates other widgets.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.Mail
{
	public class uStashReward : MonoBehaviour
	{
		[SerializeField] private uWidgetWithLabel wwlCoin_ = null;
		[SerializeField] private uWidgetWithLabel wwlGem_ = null;
		[SerializeField] private uWidgetWithLabel wwlBp_ = null;
		[SerializeField] private uWidgetWithLabel wwlMaterial_ = null;
		[SerializeField] private UISprite iconMaterial_ = null;
		[SerializeField] private uWidgetWithLabel wwlPiece_ = null;
		[SerializeField] private uWidgetWithLabel wwlLp_ = null;
		[SerializeField] private uWidgetWithLabel wwlXp_ = null;

		/// <summary>
		/// The item index is read only for Item rewards.
		/// </summary>
		public void Set(eRewardType _type, int _value, int _itemIndex = 0)
		{
			if (_type == eRewardType.Coin)
			{
				wwlCoin_.gameObject.SetActive(true);
				// With "#,#", a value of 0 formats to an empty string and 1234 formats to "1,234".
				wwlCoin_.text_ = _value.ToString("#,#");
			}
			else if (_type == eRewardType.Gem)
			{
				wwlGem_.gameObject.SetActive(true);
				wwlGem_.text_ = _value.ToString("#,#");
			}
			else if (_type == eRewardType.BP)
			{
				wwlBp_.gameObject.SetActive(true);
				wwlBp_.text_ = _value.ToString("#,#");
			}
			else if (_type == eRewardType.LP)
			{
				wwlLp_.gameObject.SetActive(true);
				wwlLp_.text_ = _value.ToString("#,#");
			}
			else if (_type == eRewardType.XP)
			{
				wwlXp_.gameObject.SetActive(true);
				wwlXp_.text_ = _value.ToString("#,#");
			}
			else if (_type == eRewardType.Item)
			{
				var item = DataManager.GetRV3_ItemTable(_itemIndex);

				// A missing item row shows "ERROR" in the piece widget and hides that widget's
				// inner object.
				if (item == null)
				{
					wwlPiece_.gameObject.SetActive(true);
					wwlPiece_.text_ = "ERROR";
					wwlPiece_.widget_.cachedGameObject.SetActive(false);
					return;
				}

				if (item.MaterialType == eMaterialType.Piece)
				{
					wwlPiece_.gameObject.SetActive(true);
					wwlPiece_.text_ = _value.ToString("#,#");
				}
				else
				{
					iconMaterial_.spriteName = item.MaterialIcon;
					iconMaterial_.MakePixelPerfect();
					// Scales the native sprite size to 35 percent, truncated, for example 100 by
					// 80 becomes 35 by 28.
					iconMaterial_.width = (int)(iconMaterial_.width*.35);
					iconMaterial_.height = (int)(iconMaterial_.height*.35);
					
					wwlMaterial_.gameObject.SetActive(true);
					wwlMaterial_.text_ = _value.ToString("#,#");
				}
			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}

}
