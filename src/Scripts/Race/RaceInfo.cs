/*
 * Per-car race state component that holds the current and final ranking, lap and finish times, and
 * bonus mission counters. Awake resets it and subscribes to the car's nitro events, and each true
 * event increments a SubRecord counter and, for the local player, refreshes the mission UI. Lap,
 * SumRate and DescInfo are read live from the car controller. A nonzero FinalRanking marks the car
 * as finished.
 */
using MyData.Data;
using Revolt3.Library;
using Revolt3.Mode;
using Revolt3.Race.Skill;
using Revolt3.User;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Race
{
	public class RaceInfo : MonoBehaviour
	{
		[SerializeField]
		private int ranking;
		/// <summary>
		/// Set only through SetRanking, SetFinishRanking, SetIsFinishRace, SetFinalRanking and
		/// Restart.
		/// </summary>
		public int Ranking
		{
			get { return ranking; }
			private set { ranking = value; }
		}

		public int FinalRanking { get; private set; }

		public float FinishLapTime;
		public float BestLapTime;
		private float lastLapEndTime;

		public int OldLap;
		// 보상박스 카운트
		public int RaceRewardBoxCount;
		/// <summary>
		/// One counter per bonus mission type, indexed by the enum value.
		/// </summary>
		public int[] SubRecord = new int[(int)Library.Constants.System.BonusMissionType.MAX];
		// 경주 순위 체커에 사용되는 정보들
		public List<float> LapTimes { get; private set; }
		public float TotalTime { get; private set; }

		private Car.CarController carController_	= null;	// 현재 레이스 중인 카트의 정보
		private	bool isPlayer = false;
		public bool IsPlayer { get { return isPlayer; } }

		public bool IsBoss { get { return carController_.IsBoss; } }

		// for Lap;
		private bool isWaypointBack = true;
		private bool isGoalBack = true;

		public RaceInfo()
		{
		}

		public void Awake()
		{
			// Restart runs before carController_ is assigned, which works because Restart uses no
			// car controller members.
			Restart();
			carController_ = GetComponent<Car.CarController>();
			carController_.Nitro.ChangeStateJump += UpdateStateJump;
			carController_.Nitro.ChangeStateDrift += UpdateStateDrift;
			carController_.Nitro.ChangeStateNearMiss += UpdateStateNearMiss;
			carController_.Nitro.ChangeStatePerfectRace += UpdateStatePerfectRace;
			carController_.Nitro.UseNitro += UpdateUseNitro;
		}

		private void UpdateUseNitro(float _Rate)
		{
			// Only a nitro use with a rate of at least 1.0 counts toward the mission.
			if (_Rate >= 1.0f)
			{
				SubRecord[(int)Library.Constants.System.BonusMissionType.NITRO]++;
				CheckBonusMission();
			}
		}

		private void UpdateStateJump(bool v_State)
		{
			// Only transitions to true are counted, so each jump counts once.
			if(v_State == true)
			{
				SubRecord[(int)Library.Constants.System.BonusMissionType.JUMP]++;

				CheckBonusMission();
			}
		}

		private void UpdateStateDrift(bool v_State)
		{
			if(v_State == true)
			{
				SubRecord[(int)Library.Constants.System.BonusMissionType.DRIFT]++;

				CheckBonusMission();
			}
		}

		private void UpdateStateNearMiss(bool v_State)
		{
			if(v_State == true)
			{
				SubRecord[(int)Library.Constants.System.BonusMissionType.NEARMISS]++;

				CheckBonusMission();
			}
		}

		private void UpdateStatePerfectRace(bool v_State)
		{
			if(v_State == true)
			{
				SubRecord[(int)Library.Constants.System.BonusMissionType.PERFECT]++;

				CheckBonusMission();
			}
		}

		private void CheckBonusMission()
		{
			// Only the local player's car refreshes the mission UI.
			if(carController_.ControlType != Car.CarController.Control.LocalPlayer)
				return;
			
			// Player만 이미션 갱신
			if(UISystem.uStage.UI != null)
				UISystem.uStage.UI.CheckMission(SubRecord);
		}

		public void SetFinishRanking(int _finalRanking)
		{
			Ranking = FinalRanking = _finalRanking;
		}

		public void SetIsFinishRace(int _finalRanking, float _FinishLapTime)
		{
			// Passing 0 as the ranking clears the finished state, as Restart does.
			FinishLapTime = _FinishLapTime;
			Ranking = FinalRanking = _finalRanking;
		}

		public void SetBestLapTime(float _CurrentLapTime)
		{
			// Receives cumulative race time, and zero means no lap has been recorded yet. Calls at
			// 60 and then 115 give a first lap of 60 and a second of 55, so the best lap becomes
			// 55.
			if (BestLapTime == 0.0f)
            {
                BestLapTime = _CurrentLapTime;
			}
            else
            {
				float currentLapTime = _CurrentLapTime - lastLapEndTime;

                if (currentLapTime < BestLapTime)
				    BestLapTime = currentLapTime;
            }
			lastLapEndTime = _CurrentLapTime;
		}

		public void CalculateFinishLapTime(int _MaxLap, float _CurrentLapTime)
		{
			// Scales the elapsed time to the full lap count. For example, 90 s at SumRate 1.5 over
			// 3 laps gives 180. A SumRate of zero makes the float division give infinity.
			FinishLapTime = (_CurrentLapTime / SumRate * _MaxLap);
		}


		public bool GetIsFinishRace()
		{
			// Finished exactly when FinalRanking is nonzero.
			return (FinalRanking == 0 ? false : true);
		}

		public void SetFinalRanking(int _ranking)
		{
			FinalRanking = _ranking;
			Ranking = _ranking;
		}

		public void SetRanking(int ranking)
		{
			Ranking = ranking;

		}


		public void Restart()
		{
			Ranking = 0;
			FinalRanking = 0;

			BestLapTime = 0.0f;
			lastLapEndTime = 0.0f;
			OldLap = 0;

			for(int i = 0; i < SubRecord.Length; ++i)
				SubRecord[i] = 0;
			
			RaceRewardBoxCount = 0;
			// Whether this car is a player's comes from the Player tag, and only players register
			// with the stage UI.
			isPlayer = CompareTag(Constants.Tag.Player);

			if (isPlayer && UISystem.uStage.UI != null)
				UISystem.uStage.UI.SetPlayerRaceInfo(this);

			isWaypointBack = true;

			SetIsFinishRace(0, 0);
			
		}


		public float SumRate
		{
			// Read live from the car controller each time, never cached.
			get { return carController_.SumRate; }
		}

		public User.Data.DescInfo DescInfo
		{
			get { return carController_.DescInfo_; }
		}

		public int Lap
		{
			get { return carController_.Lap; }
		}
	}
}
