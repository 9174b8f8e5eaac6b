/*
 * Shows the local player's nitro capacity as a vertical gauge sprite. Update keeps trying to fetch
 * the local player's nitro skill until one exists. After that, each time the capacity rate
 * changes, it animates the displayed rate from its current value to the new one over AniTime
 * seconds and redraws through RefreshGuage. At a full rate two animator effects are switched on,
 * and below full they are switched off. Other code reaches the single live gauge through the
 * static Ins, set in Awake and cleared in OnDestroy, to pop up floating +n labels.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Library;
using Revolt3.Race;
using Revolt3.Race.Skill;
using Revolt3.Effect;

namespace Revolt3.UI.Stage
{
	public class NitroGaugeUI : MonoBehaviour 
	{
		public static NitroGaugeUI Ins;

		public UISprite				Sprite_Gauge;

		[SerializeField]
		private MyTweenAni nitroPlusHUD;
		[SerializeField]
		private GameObject nitroLightBar;

		public Animator AmEff;
		public Animator AmEff_N;

		private GameObject	goNitroItemEF;

		private List<MyTweenAni> nitroPlusHUDs = new List<MyTweenAni>();

		float							fTime = 0.0f;
		float							CurrentGaugeRate = 0.0f;
		float							OldRate = 0.0f;
		float							NewRate = 0.0f;
		public float					AniTime = 0.5f;
		bool							IsMoveAni = false;

		float							nitroItemEFEndTime = 0f;

		// Default Sprite size.
		const int	GuageWidth		= 56;
		const int	GuageHeight		= 188;

		const float	GuageMin		= 0.1f;
		const float	GuageMax		= 1.0f;		

// 1pix 크기 때문에 플리커로 들어가면 튀기 때문에, logic 변경
		const int		pixelHeightVisibleThreshhold = 30;

		TweenScale tw_Scale;

		NitroSkill nitro;

		void OnDestroy()
		{
			nitroPlusHUDs.Clear();

			Ins = null;
		}

		void Awake()
		{
			Ins = this;
		}

		public static void SetActive( bool _IsActive )
		{
			if( Ins == null )
			{
				return;
			}
			Ins.gameObject.SetActive( _IsActive );
		}

		void Start()
		{
			RefreshGuage( AniDirection.NONE );

			if (Singleton<PlayerManager>.Instance.LocalPlayer != null)
			{
				nitro = Singleton<PlayerManager>.Instance.LocalPlayer.Nitro;
				// The skill calls this delegate to play the pickup effect, the sound and the scale
				// pulse.
				nitro.VisibleNitroItemUIEF = VisibleNitroItemUIEF;
			}

			if (AmEff != null)
			{
				AmEff.Stop();
				AmEff.gameObject.SetActive(false);
			}

			if (AmEff_N != null)
			{
				AmEff_N.Stop();
				AmEff_N.gameObject.SetActive(false);
			}

            tw_Scale = GetComponent<TweenScale>();

			if( nitroPlusHUD != null )
                nitroPlusHUD.gameObject.SetActive(false);
			if( nitroLightBar != null )
                nitroLightBar.gameObject.SetActive(false);
		}

		void VisibleNitroItemUIEF()
		{
			GameManager.Instance.RaceManager.EffectManager.Play(EffectType.UINitroItem, Values.vector3Zero_, Quaternion.identity, transform.parent);
			SoundMgr.PlayUISound(SoundMgr.eUISound.Nitro);
			nitroItemEFEndTime = Time.time + 1.0f;

			if(tw_Scale != null) {
				tw_Scale.ResetToBeginning();
				tw_Scale.PlayForward();
			}
		}

		enum AniDirection
		{
			UPPER,			LOWER,			NONE
		}

		void Update()
		{
			if (nitro == null)
			{
				if( Singleton<PlayerManager>.Instance.LocalPlayer != null )
				{
					nitro = Singleton<PlayerManager>.Instance.LocalPlayer.Nitro;
					nitro.VisibleNitroItemUIEF = VisibleNitroItemUIEF;
				}

				return;
			}

			if( NewRate != nitro.CapacityRate )
			{
				// OldRate starts from the displayed value, so a change in mid-animation continues
				// from wherever the gauge currently is.
				OldRate = CurrentGaugeRate;
				NewRate = nitro.CapacityRate;
				fTime = 0.0f;
				IsMoveAni = true;

				if (NewRate >= 1.0f)
				{
					if (AmEff.gameObject != null && AmEff.gameObject.activeSelf == false)
					{
						AmEff.gameObject.SetActive(true);
						AmEff.Play("Base Layer.EF_UI_NitroGauge_Active_ani_1");
					}

					if (AmEff_N.gameObject != null && AmEff_N.gameObject.activeSelf == false)
					{
						AmEff_N.gameObject.SetActive(true);
						AmEff_N.Play("Base Layer.EF_UI_NitroGauge_Active_N_ani_1");
					}
				}
				else
				{
					if (AmEff.gameObject != null && AmEff.gameObject.activeSelf)
					{
						AmEff.Stop();
						AmEff.gameObject.SetActive(false);
					}

					if (AmEff_N.gameObject != null && AmEff_N.gameObject.activeSelf)
					{
						AmEff_N.Stop();
						AmEff_N.gameObject.SetActive(false);
					}
				}
			}
			else
			{
				if(nitroLightBar != null)
					nitroLightBar.SetActive(false);
			}

			if( IsMoveAni )
			{
				if( OldRate < NewRate )
				{
					fTime += Time.deltaTime;
					float fRateValue = fTime / AniTime;
					// Lerp clamps its factor, so once fTime passes AniTime the gauge rests exactly
					// at NewRate.
					CurrentGaugeRate = Mathf.Lerp( OldRate, NewRate, fRateValue );
					RefreshGuage( AniDirection.UPPER );
				}
				else
				{
					fTime += Time.deltaTime;
					float fRateValue = fTime / AniTime;
					CurrentGaugeRate = Mathf.Lerp( OldRate, NewRate, fRateValue );
					RefreshGuage( AniDirection.LOWER );
				}

				if( fTime >= AniTime )
				{
					IsMoveAni = false;
				}
			}
		}

		void RefreshGuage( AniDirection eDirection )
		{
			bool bVisible = false;
			// The light bar appears only while the gauge is falling.
			if( eDirection == AniDirection.LOWER )
			{
				bVisible = true;
			}

			// The sprite spans 10 to 100 percent of 188 pixels: a rate of 0.5 gives (0.45 + 0.1) ×
			// 188 = 103.4, drawn as 103 pixels.
			float fCurrentHeight = (CurrentGaugeRate * 0.9f + GuageMin) * GuageHeight;

            if (CurrentGaugeRate <= 0.0f)
			{
				Sprite_Gauge.alpha = 0.0f;
				bVisible = false;
			}
			else if ((int)fCurrentHeight < pixelHeightVisibleThreshhold)
			{
				// Heights under 30 pixels are drawn at 30. A rate of 0.05 gives 27.26, so 30
				// pixels are shown and the light bar is hidden.
				Sprite_Gauge.SetDimensions(GuageWidth, pixelHeightVisibleThreshhold);
				Sprite_Gauge.alpha = 1.0f;
				bVisible = false;
			}
			else if ((int)fCurrentHeight >= pixelHeightVisibleThreshhold)
			{
				Sprite_Gauge.SetDimensions(GuageWidth, (int)fCurrentHeight);
				Sprite_Gauge.alpha = 1.0f;
			}

			if (nitroLightBar != null)
			{
				if( bVisible )
				{
					nitroLightBar.SetActive(true);
					Vector3 dir = nitroLightBar.transform.localPosition;
					// The light bar sits 10 units below the top edge of the fill.
					nitroLightBar.transform.localPosition = new Vector3(dir.x, fCurrentHeight - 10, dir.z);
				}
				else
				{
					nitroLightBar.SetActive(false);
				}
			}
		}

		public void MakeNitroPlusHUD( int nitroPlus )
		{
			// A zero change shows nothing.
			if( nitroPlus.Equals(0) )
				return;

			if( nitroPlusHUD != null )
			{
				// Finished clones are reused before a new one is made, so the pool grows only when
				// every label is still playing.
				for (int i = 0; i < nitroPlusHUDs.Count; ++i )
				{
					MyTweenAni hudAni = nitroPlusHUDs[i];
					if( !hudAni.IsPlay )		// 재생중이 아닌 UI가 있다면 
					{
						UILabel label = hudAni.GetComponent<UILabel>();
						// Positive amounts get a leading plus sign, so 12 becomes +12; negative
						// ones keep their minus sign.
						label.text = nitroPlus > 0 ? string.Format("+{0}", nitroPlus) : string.Format("{0}", nitroPlus);
						hudAni.Play();

						return;
					}
				}

				// 없다면 생성하자
				nitroPlusHUD.gameObject.SetActive(true);

				// The template is activated just for the copy so that the clone starts active,
				// then hidden again below. The template itself never joins the pool.
				GameObject obj = GameObject.Instantiate(nitroPlusHUD.gameObject) as GameObject;
				obj.transform.parent = nitroPlusHUD.transform.parent;
				obj.transform.localScale = nitroPlusHUD.transform.localScale;
				obj.transform.localPosition = nitroPlusHUD.transform.localPosition;
			
				UILabel nitroText = obj.GetComponent<UILabel>();
				nitroText.text = nitroPlus > 0 ? string.Format("+{0}", nitroPlus) : string.Format("{0}", nitroPlus);

				MyTweenAni newHudAni = obj.GetComponent<MyTweenAni>();
				nitroPlusHUDs.Add(newHudAni);
				newHudAni.Play();

				nitroPlusHUD.gameObject.SetActive(false);
			}
		}
	}
}
