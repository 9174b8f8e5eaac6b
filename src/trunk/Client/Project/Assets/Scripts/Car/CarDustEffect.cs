/*
 * Shows at most one dust object at a time, using the ground effect type as an index into goDust.
 * Start raises the render queue of every dust renderer, including inactive ones, by 200.
 */
using UnityEngine;
using Revolt3;
using MyData.Data;

namespace Revolt3
{
	namespace Car
	{
		public class CarDustEffect : MonoBehaviour {

			[SerializeField]
			GameObject[] goDust = new GameObject[2];

			/// <summary>
			/// Starts at Max so that the first Set call with any other type gets past the early
			/// return.
			/// </summary>
			MyData.Data.eGroundEffectType GroundType_ = eGroundEffectType.Max;

			private void Start()
			{
				foreach( GameObject obj in goDust) {
					foreach(var renderer in obj.GetComponentsInChildren<Renderer>(true)) {
						if( renderer != null) {
							renderer.material.renderQueue += 200;
						}
					}
				}
			}

			public void Set(MyData.Data.eGroundEffectType _GroundType)
			{
				if( GroundType_ == _GroundType)
					return;

				GroundType_ = _GroundType;
				for(int i = 0; i < goDust.Length; ++i) {
					if( i == (int)_GroundType) {
						goDust[i].SetActive(true);
					}
					else
						goDust[i].SetActive(false);
				}
			}
		}
	}
}
