/*
 * Fills the lobby profile panel from GameManager's UserData. Country and photo are set once in
 * Start; the photo is set in a callback once its texture arrives. A coroutine refreshes the
 * nickname, VIP level and level ring every half second for the object's lifetime.
 */
using System.Collections;
using UISystem.UserInfo;
using UnityEngine;
using Revolt3;

namespace UISystem.Lobby
{
	public class uProfile :MonoBehaviour
	{
		[SerializeField] private uCountry		country_;
		[SerializeField] private uUserPhoto		userPhoto_;
		[SerializeField] private uLevelRing		levelRing_;

		[SerializeField] private UILabel		labName_;
		[SerializeField] private uVipSet		vipSet_;

		void Start()
		{
			country_.Set(GameManager.Instance.UserData.Country);
			GameManager.Instance.UserData.GetTex_Pic((_tex_Pic) =>{userPhoto_.Set(_tex_Pic);});
			StartCoroutine(CorInit());
		}

		IEnumerator CorInit()
		{
			while(true)
			{
				labName_.text = GameManager.Instance.UserData.Nickname;
				vipSet_.Set(GameManager.Instance.UserData.Vip_level);
				levelRing_.Set();
				yield return new WaitForSeconds(0.5f);
			}
		}

		public void Release()
		{
			country_ = null;
			userPhoto_ = null;
			levelRing_ = null;
			labName_ = null;
			vipSet_ = null;
		}

		void OnDestroy()
		{
			// The polling coroutine is stopped before Release nulls the references, so the loop
			// never writes to a cleared label.
			StopAllCoroutines();
			Release();
		}
	}
}
