/*
 * When Init gets a count of at least one, it shows the today-shop badge with that count and
 * restarts its alpha tween. Zero or a negative count hides it.
 */
using UnityEngine;

namespace UISystem.Lobby
{
	public class uTodayShop : MonoBehaviour
	{
		[SerializeField] GameObject objTodayShop_;
		[SerializeField] uIconNumberBox iconCount_;
		[SerializeField] TweenAlpha twnEffect_;

		public void Init(int _count)
		{
			if(_count < 1)
			{
				objTodayShop_.SetActive(false);
				return;
			}
			iconCount_.Set(_count);

			objTodayShop_.SetActive(true);
			twnEffect_.ResetToBeginning();
			twnEffect_.PlayForward();
		}
	}
}
