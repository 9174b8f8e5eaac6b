using UnityEngine;

namespace Revolt3.Effect
{
	/// <summary>
	/// Animator + ParticleSystem을 멋들어지게 같이 사용해보자!
	/// </summary>
	public class Ani_Particles : MonoBehaviour
	{
		[SerializeField]
		Animator EF_Ani = null;					// Ani_Particle을 사용하는 경우 에니메이션이 존재한다는 보장이 없다. 그러므로 초기 에니메이션은 없앤다는 조건에 경우에 따라서 생성된 에니메이터을 넣어준다.
		[SerializeField]
		ParticleSystem[] EF_Particles = null;

		/// <summary>
		/// The animator is disabled so that re-enabling the object does not replay the animation
		/// until Play is called.
		/// </summary>
		void OnDisable()
		{
			if( EF_Ani != null )
				this.EF_Ani.enabled = false;
		}

		void Awake()
		{
			// 스크립트트가 들어있는 오브젝트에 이펙트들의 root가 있다는 가정하에 시작한다.
			if( EF_Particles == null || EF_Particles.Length == 0 )
			{
				EF_Particles = this.GetComponentsInChildren< ParticleSystem >();
			}

			// An animator that is found automatically starts disabled. An assigned one is left as
			// it is until Play.
			if( EF_Ani == null ) 
			{
				EF_Ani = this.GetComponentInChildren< Animator >();
				if( EF_Ani != null )
					EF_Ani.enabled = false;
			}
		}

		public void Play()
		{
			if( EF_Ani != null ) 
			{
				EF_Ani.enabled = true;
				EF_Ani.Play("Base Layer.EF_Wealth_change_ani_1");
			}

			if( EF_Particles != null && EF_Particles.Length > 0 ) 
			{
				for (int i = 0; i < EF_Particles.Length; i++) 
				{
					// Clear comes before Play so a restart does not keep particles from the
					// previous run.
					EF_Particles[ i ].Clear();
					EF_Particles[ i ].Play();
				}
			}
		}
	}
}
