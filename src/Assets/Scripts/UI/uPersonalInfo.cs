/*
 * Fills the top profile row with the name, a zero-padded level (5 shows as 05) and an experience
 * ring.
 */
using UnityEngine;

namespace UISystem
{
	public class uPersonalInfo : MonoBehaviour
	{
		/// <summary>
		/// 상단 정보 중 이름/국가 level행
		/// </summary>
		[SerializeField]
		MyUITexture labFlag_;

		[SerializeField]
		UILabel labName_;

		[SerializeField]
		UILabel labLevel_;

		[SerializeField]
		UISprite levelRing_;

		public void Set(string _name, string _nation, int _level, float _nowExp, float _maxExp)
		{
			labName_.text = _name;
			labLevel_.text = string.Format("{0:00}", _level);
			// InverseLerp clamps to 0..1, so 30 of 120 exp fills a quarter of the ring.
			levelRing_.fillAmount = Mathf.InverseLerp(0.0f, _maxExp, _nowExp);
		}
	}
}
