/*
 * Shows one decal slot of the selected car with a label, a price or a status message, and a normal
 * or selected bar. A click hands its index to the callback given in Set. Set reads the selected
 * car's data to choose one of three states: applied when the slot is the car's current decal,
 * priced when the slot is unbought and its table cost is above zero, and owned otherwise.
 */
using UnityEngine;
using Data = MyData.Data;
using AssetBundles;
using Revolt3;

namespace UISystem.Customize
{
	public class uSelectDecal : MonoBehaviour {

		[SerializeField]
		UILabel				labDecal_;

		[SerializeField]
		UILabel				labMsg_;

		[SerializeField]
		UISprite			iconCostType_;
		
		[SerializeField]
		uWidgetWithLabel	wwlPrice_;
		
		[SerializeField]
		UISprite			box_;

		[SerializeField]
		GameObject			objBarNormal_;
		[SerializeField]
		GameObject			objBarSelect_;

		DelegateInt			selectCallback_;

		public int index_;
		public bool	owned_;

		int price_;

		public void Set(int _index, DelegateInt _selectCallback)
		{
			index_						= _index;
			// Starts as owned and only the priced branch clears it, so owned_ is true for both the
			// applied and the owned state.
			owned_						= true;

			selectCallback_				= _selectCallback;

			if (GameManager.Instance.UserData.SelectedCarTableData.decalSlot == index_)
			{
				SetApplied();
			}
			else
			{
				// A zero entry in decalBuyInfo marks the slot as not bought; a bought slot goes
				// straight to the owned message.
				if (GameManager.Instance.UserData.SelectedCarTableData.decalBuyInfo[index_] == 0)
				{
					Data.RV3_CarDecalTable table	= uSetCustomize.Instance.GetDecalTable(index_);

					if (table.CostValue > 0)
					{
						owned_		= false;
						SetPrice(table.CostType, table.CostValue);
					}
					else
					{
						SetOwned();
					}
				}
				else
				{
					SetOwned();
				}
			}

			// The number passed to the format string is 1-based and two digits, e.g. index 0
			// passes "01" and index 11 passes "12".
			labDecal_.text	= string.Format(Revolt3.Constants.STR.Customize_DecalType, (_index + 1).ToString("00"));
		}

		void SetPrice(Data.eCostType _costType, int _price)
		{
			if (_costType == Data.eCostType.Gem)
			{
				iconCostType_.spriteName		= "icon_Dia";
				wwlPrice_.labLabel_.color	= Values.assetGemColor_;
			}
			else
			{
				iconCostType_.spriteName		= "icon_coins";
				wwlPrice_.labLabel_.color	= Values.assetCoinColor_;
			}

			wwlPrice_.gameObject.SetActive(true);
			// "#,0" drops decimals and adds group separators, e.g. 12500 becomes 12,500 where the
			// culture groups with commas.
			wwlPrice_.text_					= _price.ToString("#,0");
			labMsg_.cachedGameObject.SetActive(false);
		}

		void SetApplied()
		{
			wwlPrice_.gameObject.SetActive(false);
			labMsg_.cachedGameObject.SetActive(true);
			labMsg_.text	= Revolt3.Constants.STR.Customize_Applied; 
		}

		void SetOwned()
		{
			wwlPrice_.gameObject.SetActive(false);
			labMsg_.cachedGameObject.SetActive(true);
			labMsg_.text	= Revolt3.Constants.STR.Customize_Owned; 
		}

		public void SetSelect(bool _select)
		{
			if (_select)
			{
				objBarNormal_.SetActive(false);
				objBarSelect_.SetActive(true);
			}
			else
			{
				objBarNormal_.SetActive(true);
				objBarSelect_.SetActive(false);
			}
		}

		public void SetActive(bool _active)
		{
			gameObject.SetActive(_active);
		}

		public void OnClick_Item()
		{
			selectCallback_(index_);
		}
	}
}
