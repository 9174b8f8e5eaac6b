using UnityEngine;
using System.Collections.Generic;
using MyData.Data;
using Revolt3;

namespace UISystem
{
	/// <summary>
	/// 다른 게임 홍보(RV3_ADTable). 설치 보상을 받은 게임은 UserData.MoreGamesRewardedList 에 있다.
	/// </summary>
	public class MoreGamesManager : MonoBehaviour
	{
		public static MoreGamesManager Instance;

		public bool bInitialized = false;
		List<int> gameIDs_ = new List<int>();

		void Awake()
		{
			Instance = this;
		}

		public void Init(DelegateDefault _onFinish)
		{
			gameIDs_.Clear();
			foreach (RV3_ADTable tbl in DataManager.GetRV3_ADTables())
			{
				gameIDs_.Add(tbl.ID);
			}
			bInitialized = true;

			if (_onFinish != null) _onFinish();
		}

		public bool IsAllRewarded()
		{
			return GetGameIDs(false).Count == 0;
		}

		/// <summary>
		/// _withRewarded 가 false 면 보상을 아직 안 받은 게임만 고른다. 없으면 0.
		/// </summary>
		public int GetRandomGameID(bool _withRewarded)
		{
			List<int> ids = GetGameIDs(_withRewarded);
			return ids.Count == 0 ? 0 : ids[Random.Range(0, ids.Count)];
		}

		List<int> GetGameIDs(bool _withRewarded)
		{
			if (_withRewarded) return gameIDs_;
			List<int> rewarded = GameManager.Instance.UserData.MoreGamesRewardedList;
			return gameIDs_.FindAll(id => !rewarded.Contains(id));
		}
	}
}
