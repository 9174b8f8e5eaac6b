/*
 * Keeps the most recently awakened instance in a static field and shows, hides or reports the
 * state of its waiting ring.
 */
using UnityEngine;


namespace UISystem
{
	public class uWating : MonoBehaviour
	{

		public static uWating Instance;

		[SerializeField]
		GameObject ring_;

		public void Awake()
		{
			Instance	= this;
		}
		void OnDestroy()
		{
			Instance	= null;
		}

		public void SetActive(bool _active)
		{
			ring_.SetActive(_active);
		}

		public bool activeSelf
		{
			get
			{
				return ring_.activeSelf;
			}
		}
	}
}
