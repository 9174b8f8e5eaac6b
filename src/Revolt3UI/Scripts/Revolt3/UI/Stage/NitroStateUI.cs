/*
 * Plays the jump, drift, near-miss and record popups for the local player's nitro skill, and
 * reports the nitro gained from those moves. Start hides every popup and subscribes to the skill's
 * events. Each state event that arrives true shows and plays its popup, and a false one is
 * ignored. When the skill signals the start of a gain, one coroutine waits until jump and drift
 * have both ended, then sends the capacity difference to the gauge as a floating label.
 */
using UnityEngine;
using System.Collections;
using Revolt3.Car;
using Revolt3.Library;
using Revolt3.Race;

namespace Revolt3.UI.Stage
{
	public class NitroStateUI : UIHandler
	{
		[SerializeField]
		private NitroGaugeUI NitroPlusAniController;

		/// <summary>
		/// 표시될 UI 0:점프, 1:드리프트, 2:니어미스, 3:랠리기록갱신
		/// </summary>
		[SerializeField]
		private MyTweenAni[] Ani = new MyTweenAni[4];

		[SerializeField]
		private float UpdateTime = 0.5f;

		private bool[] isPlayAni = new bool[4];
		private float[] endTime = new float[4];

		Revolt3.Race.Skill.NitroSkill nitro;

		bool	_bCalculatingNitroDelta;

		public override void Reset() 
		{
			gameObject.SetActive(true);

			// Ani, isPlayAni and endTime are walked with a fixed count of 4, so each must hold at
			// least four entries.
			for (int i = 0; i < 4; i++)
			{
				Ani[i].gameObject.SetActive(false);
				endTime[i] = 0;
				isPlayAni[i] = false;
			}
		}

		public void LinkDelegate()
		{
			CarController player = Revolt3.Library.Singleton<PlayerManager>.Instance.LocalPlayer;
			if (player != null && player.Nitro != null)
			{
				player.Nitro.ChangeStateJump += UpdateStateJump;
				player.Nitro.ChangeStateDrift += UpdateStateDrift;
				player.Nitro.ChangeStateNearMiss += UpdateStateNearMiss;
				player.Nitro.ChangeStatePerfectRace += UpdateStatePerfectRace;
				player.Nitro.BeginCalcNitroPlus += BeginCalcNitroPlus;
			}
		}

		void Start()
		{
			Reset();
			LinkDelegate();
		}

		void UpdateStateJump(bool v_State)
		{
			if (v_State)
			{
				int AniNum = 0;

				if (Ani[AniNum] != null)
				{
					if (Ani[AniNum].gameObject.activeInHierarchy == false)
					{
						Ani[AniNum].gameObject.SetActive(true);
					}

					Ani[AniNum].Play();
				}
			}
		}

		void UpdateStateDrift(bool v_State)
		{
			if (v_State)
			{
				int AniNum = 1;

				if (Ani[AniNum] != null)
				{
					if (Ani[AniNum].gameObject.activeInHierarchy == false)
					{
						Ani[AniNum].gameObject.SetActive(true);
					}

					Ani[AniNum].Play();
				}
			}
		}

		void UpdateStateNearMiss(bool v_State)
		{
			if (v_State)
			{
				int AniNum = 2;

				if (Ani[AniNum] != null)
				{
					if (Ani[AniNum].gameObject.activeInHierarchy == false)
					{
						Ani[AniNum].gameObject.SetActive(true);
					}

					Ani[AniNum].Play();
				}
			}
		}

		void UpdateStatePerfectRace(bool v_State)
		{
			if (v_State)
			{
				int AniNum = 3;

				if (Ani[AniNum] == null)
					return;

				if (Ani[AniNum].gameObject.activeInHierarchy == false)
				{
					Ani[AniNum].gameObject.SetActive(true);
				}

				Ani[AniNum].Play();
			}
		}

		void UpdateNitroPlus(float nitroPlus)
		{
			// Losses and zero are not shown; positive amounts are truncated, so 12.7 becomes +12.
			if (nitroPlus <= 0.0f)
				return;
			
			if (NitroGaugeUI.Ins != null)
			{
				NitroGaugeUI.Ins.MakeNitroPlusHUD((int)nitroPlus);
			}
		}

		void endState(Revolt3.Race.Skill.NitroSkill.STATE v_State)
		{
			if (isPlayAni[(int)v_State])
			{
				isPlayAni[(int)v_State] = false;
				// endTime is measured in real time, so timeScale does not affect it.
				endTime[(int)v_State] = Time.realtimeSinceStartup + UpdateTime;
			}
		}

		void BeginCalcNitroPlus( float currentNitro )
		{
			// Unity's null check on this skips destroyed components, the inactive check avoids
			// starting a coroutine on an inactive object, and the flag keeps a single calculation
			// running.
			if( null != this && gameObject.activeSelf && !_bCalculatingNitroDelta )
			{
				_bCalculatingNitroDelta = true;

				StartCoroutine( CalculateNitroPlus( currentNitro ) );
			}
		}

		IEnumerator CalculateNitroPlus( float beforeCapacity )
		{
			CarController l_Player = Revolt3.Library.Singleton<PlayerManager>.Instance.LocalPlayer;

			if( l_Player != null && l_Player.Nitro != null )
			{
				// The loop waits at least 0.1 seconds, then polls every 0.1 seconds while either
				// jump or drift is still on.
				do
				{
					yield return new WaitForSeconds( 0.1f );
				}
				while( l_Player.Nitro.bState[ (int)Revolt3.Race.Skill.NitroSkill.STATE.Jump ] || l_Player.Nitro.bState[ (int)Revolt3.Race.Skill.NitroSkill.STATE.Drift ] );

				// A capacity of 40 before and 52.7 after gives a gain of 12.7.
				UpdateNitroPlus( l_Player.Nitro.CurrentCapacity - beforeCapacity );
			}

			_bCalculatingNitroDelta = false;
		}
	}
}
