/*
 * Polls every frame until the trail loses its grandparent, then destroys it after m_PersistTime
 * seconds.
 */
using UnityEngine;
using System.Collections;

namespace Revolt3.Car
{
	public class SkidTrail : MonoBehaviour 
	{
		[SerializeField] private float m_PersistTime;

		private IEnumerator Start()
		{
			while (true)
			{
				yield return null;
				if (transform.parent.parent == null)
				{
					Destroy(gameObject, m_PersistTime);
					break;
				}
			}
		}
	}
}
