using UnityEngine;
using System.Collections;
using MyData.Data;

namespace UISystem
{
	/// <summary>
	/// 다른 게임 홍보 목록 (uTopBar). 게임마다 uMoreGamesItem_Base 하나: 누르면 스토어를 열고 설치 보상을 요청한다.
	/// 설치 보상을 받은 게임은 UserData.MoreGamesRewardedList 에 있다 (여는 쪽이 EventMoreGameInfo 로 받아둔다).
	/// </summary>
	public class uPopupMoreGames : SubUIBase
	{
		#region UI
		[SerializeField] UIGrid grid_;
		[SerializeField] GameObject objPrefab_;
		#endregion

		#region OVERRIDE
		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_MOREGAMES; }

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			RV3_ADTable[] games = DataManager.GetRV3_ADTables();
			for (int i = 0; i < games.Length; i++)
			{
				Transform traNewItem = ((GameObject)Instantiate(objPrefab_)).transform;
				traNewItem.parent = grid_.transform;
				traNewItem.localScale = Values.vector3One_;
				traNewItem.name = Values.MakeString("Game ", i.ToString());
				traNewItem.gameObject.SetActive(true);

				traNewItem.GetComponent<uMoreGamesItem_Base>().Set(games[i].ID);
			}
			grid_.Reposition();

			return base.OnOpen(_value);
		}
		#endregion
	}
}
