/*
 * Lobby buttons open the native achievement and leaderboard screens through NativeServiceMgr. On
 * Start, objGoogle_ is shown and objApple_ hidden.
 */
using UnityEngine;

namespace UISystem.Lobby
{
	public class uNativeService : MonoBehaviour
	{
		[SerializeField] private GameObject objGoogle_;
		[SerializeField] private GameObject objApple_;

		private void Start()
		{
			objGoogle_.SetActive(true);
			objApple_.SetActive(false);
		}

		public void OnClick_Achievement()
		{
			Revolt3.NativeServiceMgr.Instance.ShowAchievement();
		}
		public void OnClick_Leaderboard()
		{
			Revolt3.NativeServiceMgr.Instance.ShowLeaderboard();
		}
	}
}
