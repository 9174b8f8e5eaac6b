using UnityEngine;

namespace Revolt3.Library
{
	/// <summary>
	/// MonoBehaviour singleton: Instance is the one in the scene, or a new one on its own
	/// object that survives scene loads.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T instance_;

		public static T Instance
		{
			get
			{
				if (instance_ == null)
				{
					instance_ = FindObjectOfType<T>();
					if (instance_ == null)
					{
						GameObject go = new GameObject(typeof(T).Name);
						DontDestroyOnLoad(go);
						instance_ = go.AddComponent<T>();
					}
				}
				return instance_;
			}
		}
	}
}
