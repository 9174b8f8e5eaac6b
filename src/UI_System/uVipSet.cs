/*
 * Shows a VIP badge: Set looks up the VIP table for a level, picks the badge sprite by tier and
 * activates only the star group that matches the table's star count, tinted for the tier. If no
 * table is found, everything after the lookup is skipped.
 */
using UnityEngine;
using Data = MyData.Data;

namespace UISystem
{
	public class uVipSet : MonoBehaviour {

		[SerializeField]
		UISprite	iconVip_;
		[SerializeField]
		uVipStar[]	vipStar_;

		public Data.eVipType vipType_	{ get; private set; }
		public int vipRank_	{ get; private set; }

		int vipLevel	= -1;

		public void Set(int _vipLevel)
		{
			// Repeating the last level does nothing; vipLevel starts at -1, so the first call with
			// any other level applies.
			if (vipLevel == _vipLevel)
			{
				return;
			}

			vipLevel	= _vipLevel;

			Data.RV3_VIPTable table		=  Data.DataManager.GetRV3_VIPTable(_vipLevel);

			if (table == null){return;}

			vipType_	= table.VIPType;
			
			if (table.VIPType == Data.eVipType.Bronze)
			{
				iconVip_.spriteName	= "icon_vip_bronze";
			}
			else if (table.VIPType == Data.eVipType.Gold)
			{
				iconVip_.spriteName	= "icon_vip_gold";
			}
			else if (table.VIPType == Data.eVipType.Silver)
			{
				iconVip_.spriteName	= "icon_vip_silver";
			}
			else
			{
				iconVip_.spriteName	= "icon_vip_bronze";
			}

			vipRank_		= table.VIPStar;

			// Star counts are 1-based, e.g. VIPStar 3 shows only the third group; a count of zero
			// or above the group count hides every group.
			int index		= table.VIPStar - 1;

			for (int iLoop = 0 ; iLoop < vipStar_.Length ; iLoop++)
			{
				if (iLoop == index)
				{
					vipStar_[iLoop].Set(table.VIPType);
					vipStar_[iLoop].SetActive(true);
				}
				else
				{
					vipStar_[iLoop].SetActive(false);
				}
			}
		}
	}
}
