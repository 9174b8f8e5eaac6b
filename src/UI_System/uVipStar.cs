/*
 * Tints every star sprite in a group gold, silver or bronze. Set maps the VIP tier to one of these
 * colors, and any tier other than gold or silver is treated as bronze.
 */
using UnityEngine;
using Data = MyData.Data;

namespace UISystem
{
	public class uVipStar : MonoBehaviour {

		[SerializeField]
		UISprite[] star_;

		Color gold_		= new Color32(252, 183, 76, 255);
		Color silver_	= new Color32(214, 214, 214, 255);
		Color bronze_	= new Color32(255, 139, 90, 255);

		public void SetGold()
		{
			for (int iLoop = 0 ; iLoop < star_.Length ; iLoop++)
			{
				star_[iLoop].color	= gold_;
			}
		}

		public void SetSilver()
		{
			for (int iLoop = 0 ; iLoop < star_.Length ; iLoop++)
			{
				star_[iLoop].color	= silver_;
			}
		}

		public void SetBronze()
		{
			for (int iLoop = 0 ; iLoop < star_.Length ; iLoop++)
			{
				star_[iLoop].color	= bronze_;
			}
		}


		public void Set(Data.eVipType _type)
		{
			if (_type == Data.eVipType.Gold)
			{
				SetGold();
			}
			else if (_type == Data.eVipType.Silver)
			{
				SetSilver();
			}
			else
			{
				SetBronze();
			}
		}

		public void SetActive(bool _active)
		{
			gameObject.SetActive(_active);
		}
		
	}
}
