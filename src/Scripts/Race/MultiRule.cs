/*
 * Rule for a multiplayer race. Construction resets state and takes the lap count from MultiMgr.
 * ReadyRace starts the UI countdown, whose callback advances the step. Update recalculates ranks
 * during the countdown, race and end steps. CalculateRank sorts the shared RaceInfo list, assigns
 * positions, records lap times and marks finishers, sending a goal-in to the server for the local
 * player.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Library;

namespace Revolt3.Race
{
	public class MultiRule : IRule
	{
		const eRuleStep firstStep = eRuleStep.StartCountDown;

		const string strStartPoint = "StartPositions";
		eRuleStep currentStep;

		List<RaceInfo> raceInfoList;
		public int MaxLap { get; private set; }

		int finalRanking;
		bool isSendGoalIn_;
		float RaceStartTime;
		bool isRetire_;

		public MultiRule()
		{
			InitValues();

			MaxLap = Singleton<Mode.MultiMgr>.Instance.Info_.Lap;
		}

		public int GetMaxLap()
		{
			return MaxLap;
		}

		public int GetMaxPlayer()
		{
			return raceInfoList.Count;
		}

		public float GetCurrentLapTime()
		{
			// RaceStartTime stays zero until Start runs, so before then this returns plain
			// Time.time.
			return Time.time - RaceStartTime;
		}

		// 100분의 1초를 위해서 1000을 곱해서 보낸다.
		public int GetCurrentLapTimeToServer()
		{
			// The cast truncates, so 12.3456 s is sent as 12345.
			return (int)(GetCurrentLapTime() * 1000);
		}

		public eRuleStep GetCurrentStep()
		{
			return currentStep;
		}

		public RaceInfo GetRaceInfo(int _Slot)
		{
			// Slots index the list in its current sorted order, which CalculateRank rearranges, so
			// a slot points to a position, not a fixed player.
			if (_Slot < raceInfoList.Count)
				return raceInfoList[_Slot];

			return null;
		}
		
		// DebugWindow에서 사용중
		public void SetRuleStep(eRuleStep _Set)
		{
			currentStep = _Set;
		}

		public void ReadyRace()
		{
			// Order: clear the goal-in flag, give MultiMgr the item box object, start the
			// countdown, rank once so positions exist before the start, then tell the server
			// loading is done.
			isSendGoalIn_	= false;

			GameObject goal;
			goal = GameObject.FindGameObjectWithTag(Constants.Tag.RaceItemBox);
			Singleton<Mode.MultiMgr>.Instance.SetRaceItemBox(goal);

			CountDown();
			CalculateRank();
			NetworkManager.Instance.SendMulti_LoadCompleted();
		}




		void InitValues()
		{
			// Resets the step and finish counter, takes the local player's controller back from
			// AI, and deactivates all players. If no ReplayMgr exists, one is created from the
			// bundle. Every player then gets a RaceInfo, and the returned list is kept.
			currentStep = firstStep;
			finalRanking = 0;

			// 꼴지에 들어온 플레이어가 첫번째 lap 종료 시점에서 AI 로 바뀌지 않던 문제를 수정함
			Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI(false);
			Singleton<PlayerManager>.Instance.ActivateAll(false);

			if(ReplayMgr.Ins == null)
			{
				Object _Replay = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.ReplayMgr);
				GameObject _Obj = _Replay as GameObject;
				Object.Instantiate(_Obj);
			}

			// 리플레이 체커는 레이스 시작 전에 업데이트를 하지 않도록 설정
			ReplayMgr.Ins.SetUpdateCheck(false);

			raceInfoList = Singleton<PlayerManager>.Instance.AddComponentToPlayers_List<RaceInfo>();
			isRetire_ = false;
		}

		public void Restart()
		{
			// Resets rule state, players, every item box and reward box, and each RaceInfo, then
			// ranks once.
			InitValues();
			Singleton<PlayerManager>.Instance.Restart();
			Race.Item.ItemBoxZone[] zones = MapManager.Instance.GetItemBox();
			for (int i = 0; i < zones.Length; i++)
			{
				zones[i].Reset();
			}
			Revolt3.Race.Item.ItemBoxZone[] _RewardZone = MapManager.Instance.GetRewardItemBox();
			for(int i = 0; i < _RewardZone.Length; ++i)
				_RewardZone[i].Reset();

			for (int i = 0; i < raceInfoList.Count; i++)
			{
				raceInfoList[i].Restart();
			}
			CalculateRank();
		}

		public void Retire()
		{
			isRetire_ = true;
		}

		public void Release()
		{
			// Destroys the RaceInfo components this rule added and marks the rule as ended.
			for (int i = 0; i < raceInfoList.Count; i++)
			{
				Object.Destroy(raceInfoList[i]);
			}
			raceInfoList.Clear();
			currentStep = eRuleStep.End;
		}
		
		// 룰에 해당하는 Step
		// 준비단계 : !(Race, EndCountDown)
		// 레이스단계 : Race
		// 끝낼수 있는 시간 : EndCountDown
		// 오버차일드 : Result
		// 끝 : End
		
		#region 각종 스텝 실행
		public void MoveToNextStep()
		{
			// Advances to the next eRuleStep value. Only entering Start does any work, and Start
			// advances once more.
			currentStep = ++currentStep;
			switch (currentStep)
			{
				case eRuleStep.Start: Start(); break;
				case eRuleStep.Result: break;
				case eRuleStep.End: break;	
			}
		}
		#endregion
		public void Update()
		{
			// Ranks are recalculated only in these three steps, so they freeze from Result onward.
			switch (currentStep)
			{
				case eRuleStep.StartCountDown: CalculateRank(); break;
				case eRuleStep.Race: CalculateRank(); break;
				case eRuleStep.EndCountDown: CalculateRank(); break;
			}
		}

		#region 각종 Bool
		public bool IsRaceStart()
		{
			// Both checks rely on the declared order of the eRuleStep values.
			return (currentStep >= eRuleStep.Start);
		}

		public bool IsRaceFinished()
		{
			return currentStep >= eRuleStep.Result;
		}

		public bool IsSendGoalIn()
		{
			return isSendGoalIn_;
		}

		public bool IsRetire()
		{
			return isRetire_;
		}
		#endregion

		void CountDown()
		{
			if (UISystem.uStage.UI != null)
				UISystem.uStage.UI.StartCountdown(MoveToNextStep);
		}

		void Start()
		{			
			// Players are activated and replay checking is enabled only now, the start time is
			// recorded, and the step moves on immediately past Start.
			Singleton<PlayerManager>.Instance.ActivateAll(true);

			// 리플레이 체커가 업데이트를 할 수 있도록 설정
			ReplayMgr.Ins.SetUpdateCheck(true);

			RaceStartTime = Time.time;  //레이스 시작 시간 세팅
			MoveToNextStep();
		}

		void CalculateRank()
		{
			// 1. 완주자와 미완주자를 나눈 뒤
			// 2. 미완주자에 대해서만 진행 상황 계산
			// 3. 우승자를 결정 한 뒤
			// 4. 내가 끝났나 안끝났나 검사
			// 5. 결선으로 들어갔나

			raceInfoList.Sort((_r1, _r2) =>
			{
				if (_r1.GetIsFinishRace() && !_r2.GetIsFinishRace()) return -1;
				else if (!_r1.GetIsFinishRace() && _r2.GetIsFinishRace()) return 1;

				if (_r1.FinalRanking > _r2.FinalRanking) return 1;
				else if (_r1.FinalRanking < _r2.FinalRanking) return -1;

				if (_r1.Lap > _r2.Lap) return -1;
				else if (_r1.Lap < _r2.Lap) return 1;

				if (_r1.SumRate > _r2.SumRate) return -1;
				else if (_r1.SumRate < _r2.SumRate) return 1;

				return 0;
			}
			);

			// Only unfinished cars get a position from the sort. Finished cars keep the ranking
			// set when they finished.
			for (int i = 0; i < raceInfoList.Count; i++)
			{
				if (!raceInfoList[i].GetIsFinishRace())
					raceInfoList[i].SetRanking(i + 1);
			}

			RaceInfo r_ = null;
			for (int i = 0; i < raceInfoList.Count; i++)
			{
				r_ = raceInfoList[i];

				if (r_ == null)
					continue;

				// On a lap increase the cumulative race time is passed on, and RaceInfo works out
				// the lap duration from it.
				if (r_.OldLap < r_.Lap)
				{
					r_.OldLap = r_.Lap;
					r_.SetBestLapTime(GetCurrentLapTime());
				}

				if (Singleton<PlayerManager>.Instance.IsLocalPlayer(r_.gameObject))
				{

					// Shows the goal line once the local player is on the final lap and past its
					// midpoint. With MaxLap 3, Lap 2 and SumRate 2.6, 2.6 > 2.5, so the line is
					// shown.
					if (!MapManager.Instance.GetIsShowGoalLine() && r_.Lap + 1 == MaxLap && r_.SumRate > r_.Lap + 0.5f)
						MapManager.Instance.ShowGoalLineObject(true);

					if (!r_.GetIsFinishRace() && r_.Lap >= MaxLap)
					{
						// The local player takes the next finishing place and jumps straight to
						// Result. The leaderboard is updated, the goal-in is sent with time in
						// milliseconds, and control passes to AI.
						r_.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
						isSendGoalIn_ = true;
						currentStep = eRuleStep.Result;
						UISystem.uStage.UI.RaceOver();
						
						NativeServiceMgr.Instance.SetLeaderboard(r_);
						NetworkManager.Instance.SendMulti_GoalIn(finalRanking, GetCurrentLapTimeToServer());


						// 결승선 통과 했으면 AI로 바꿔준다.
						Singleton<PlayerManager>.Instance.ChangeLocalPlayerControllerToAI(true);
					}
				}
				else
				{
					if (!r_.GetIsFinishRace()  && r_.Lap >= MaxLap)
					{
						// Other cars also get a finishing place locally, but nothing is sent to
						// the server for them.
						r_.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
					}
				}
			}
		}
	}
}
