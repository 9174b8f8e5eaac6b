using UnityEngine;
using MyData.Data;
using Boomlagoon.JSON;
using Revolt3;

namespace UISystem
{
	/// <summary>
	/// 홍보 게임 하나(RV3_ADTable): 누르면 스토어를 열고 설치 보상을 요청한다.
	/// </summary>
	public class uMoreGamesItem_Base : MonoBehaviour
	{
		[SerializeField] UITexture texImage_;
		[SerializeField] UILabel labName_;
		[SerializeField] UILabel labReward_;

		RV3_ADTable table_;

		public void Set(int _gameID)
		{
			table_ = DataManager.GetRV3_ADTable(_gameID);
			if (table_ == null) return;

			texImage_.mainTexture = Resources.Load<Texture>(table_.QuitImage);
			labName_.text = GameManager.GetString(table_.StringID);
			labReward_.text = table_.RewardGem.ToString("N0");
		}

		public void OnClick()
		{
			if (table_ == null) return;

			Application.OpenURL("https://play.google.com/store/apps/details?id=" + table_.Code);

			if (GameManager.Instance.UserData.MoreGamesRewardedList.Contains(table_.ID) == false)
			{
				NetworkManager.Instance.RequestMoreGameReward(table_.ID, ReceiveReward);
			}
		}

		void ReceiveReward(NetworkManager.HttpResult _err, JSONObject _json)
		{
			if (_err == NetworkManager.HttpResult.OK)
			{
				GameManager.Instance.UserData.FromJsonObjectUserData(_json);
				GameManager.Instance.UserData.MoreGamesRewardedList.Add(table_.ID);
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}
	}
}
