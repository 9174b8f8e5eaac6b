/*
 * Runs a lap race from countdown to result. The constructor loads the lap count for the current
 * stage, parks all players and attaches a RaceInfo to each, and ReadyRace starts the UI countdown.
 * When the countdown ends the step advances to Start, which activates players, turns on replay
 * updates, records the start time and advances again. Update keeps re-sorting racers by progress,
 * which also detects lap changes and finishes. The local player's finish or a retirement ranks
 * every remaining racer and reports the result; Restart and Release reset or tear down this state.
 */
using Revolt3.Library;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Revolt3;
using Revolt3.Race;
using Revolt3.Race.Item;
using Revolt3.Mode;


namespace Revolt3.Race
{

    public class SpeedRule : IRule
    {
        private const eRuleStep firstStep = eRuleStep.StartCountDown;
        private const string strStartPoint = "StartPositions";

        private eRuleStep currentStep;      // 현재 진행 사항
        /// <summary>
        /// Kept sorted by the last ranking pass, so a slot index is a position in the race order,
        /// not a fixed player.
        /// </summary>
        private List<RaceInfo> raceInfoList = null;       // 최종 리스트
        /// <summary>
        /// Counter for finishing order; each finisher takes the next value, starting at 1.
        /// </summary>
        private int finalRanking = 0;       //최종 순위 계산용
        /// <summary>
        /// Once true, RaceManager.DoNotSendToTheServer returns true.
        /// </summary>
        private bool isSendGoalIn_ = false;           // 골인 보낸지여부 단 한번만 보내기 위함
        private float RaceStartTime;        // 시간 체크용
        private bool isRetire_ = false;
       
        public SpeedRule()
        {
            isSendGoalIn_ = false;
            InitValues();
        }


        public int MaxLap
        {
            get;
            private set;
        }

        public int GetMaxLap()
        {
            return MaxLap;
        }

        public int GetMaxPlayer()
        {
            // Counts the attached RaceInfo entries, which is 0 after Release.
            return raceInfoList.Count;
        }

        public float GetCurrentLapTime()
        {
            // Time since Start recorded the race start, used for both lap marks and finish times;
            // for example, a start at 12.0 and now 95.5 gives 83.5.
            return Time.time - RaceStartTime;
        }

        public int GetCurrentLapTimeToServer()
        {
            // Converts seconds to whole milliseconds, truncated: 83.4567 s becomes 83456.
            return (int)(GetCurrentLapTime() * 1000);
        }


        public eRuleStep GetCurrentStep()
        {
            return currentStep;
        }

        public RaceInfo GetRaceInfo(int _Slot)
        {
            // Slots at or beyond the count return null.
            if (_Slot < raceInfoList.Count)
            {
                return raceInfoList[_Slot];
            }

            return null;
        }

        public void SetRuleStep(eRuleStep _Set)
        {
            currentStep = _Set;
        }

        public void ReadyRace()
        {
            // Ranking once right away gives every racer a starting position before the countdown
            // ends.
            CountDown();
            CalculateRank();            
        }


        //========================================================================
        // Init

        /// <summary>
        /// 회신전용 초기화 함수 - 전부 초기화 한다.
        /// </summary>
        private void InitValues()
        {

            // The stage must have a campaign table row, since LapCount is read directly from the
            // returned row.
            MaxLap = MyData.Data.DataManager.GetRV3_CampaignModeTable(GameManager.Instance.CurrentStageID).LapCount;

            currentStep = eRuleStep.StartCountDown;
            finalRanking = 0;

            //플레이어들 초기화
            PlayerManager.Instance.ChangeLocalPlayerControllerToAI(false);
            // Players stay inactive until Start turns them on; the line above returns the local
            // car to player control after a previous finish handed it to AI.
            PlayerManager.Instance.ActivateAll(false);

            

            //ReplayMgr
             
            if (ReplayMgr.Ins == null)
            {
                // A replay manager is created from the bundle only when none exists, and its
                // updates stay off until the race starts.
                GameObject box = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.ReplayMgr) as GameObject;
                GameObject.Instantiate(box);
            }
            ReplayMgr.Ins.SetUpdateCheck(false);
            //리스트 초기화
            raceInfoList = PlayerManager.Instance.AddComponentToPlayers_List<RaceInfo>();
            isRetire_ = false;
            isSendGoalIn_ = false;

        }

        /// <summary>
        /// 룰의 타입 관계 없이 리스타트하는 처리.
        /// </summary>
        public void Restart()
        {
            // 룰의 데이터를 초기화한다.
            InitValues();

            // 플레이어 Restart
            if (PlayerManager.Instance)
            {
                PlayerManager.Instance.Restart();
            }

            // 아이템 박스가 있는 존을 불러온다.
            ItemBoxZone[] itemBoxes = MapManager.Instance.GetItemBox();

            // 아이템박스 리셋.
            for (int i = 0; i < itemBoxes.Length; i++)
            {
                // Item boxes and reward item boxes are reset separately, each from its own
                // MapManager list.
                itemBoxes[i].Reset();
            }

            // 리워드 아이템 박스가 있는 존을 불러온다.
            ItemBoxZone[] rewardItemBoxes = MapManager.Instance.GetRewardItemBox();

            // 리워드 아이템 박스 리셋.
            for (int i = 0; i < rewardItemBoxes.Length; i++)
            {
                rewardItemBoxes[i].Reset();
            }

            // RaceInfo Restart.
            for (int i = 0; i < raceInfoList.Count; i++)
            {
                raceInfoList[i].Restart();
            }

            // 등수 계산.
            CalculateRank();

            // 골라인 이미지 삭제.
            MapManager.Instance.ShowGoalLineObject(false);
        }

        /// <summary>
        /// 플레이어 리타이어
        /// </summary>
        public void Retire()
        {
            isRetire_ = true;
            // Ranks and times every unfinished racer first, so the local and boss entries below
            // already hold final rankings.
            SetFinishRaceAll();

            int myIndex = 0;
            int bossIndex = 0;
            for (int i = 0; i < raceInfoList.Count; ++i)
            {

                // The local player is tested first, so it is never taken as the boss; if either
                // entry is not found, its index stays 0.
                if (PlayerManager.Instance.IsLocalPlayer(raceInfoList[i].gameObject))
                {
                    myIndex = i;
                }
                else if (raceInfoList[i].IsBoss)
                {
                    bossIndex = i;
                }
            }

            
            // Moving to Result also stops Update from ranking, since it only ranks during the
            // countdown and race steps.
            isSendGoalIn_ = true;

            currentStep = eRuleStep.Result;
            UISystem.uStage.UI.RaceOver();
            PlayerManager.Instance.ChangeLocalPlayerControllerToAI(true);

            NativeServiceMgr.Instance.SetLeaderboard(raceInfoList[myIndex]);
            CampaignMgr.Instance.SendCampaignRaceEnd(raceInfoList[myIndex], raceInfoList[bossIndex].FinalRanking);
        }

        /// <summary>
        /// 룰에 사용된 모든 것을 다 파괴한다.
        /// </summary>
        public void Release()
        {
            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                // Destroy on a component removes only the RaceInfo, not the player object.
                GameObject.Destroy(raceInfoList[i]);
            }
            raceInfoList.Clear();
            currentStep = eRuleStep.End;
        }


        //========================================================================
        // Step 진행

        public void MoveToNextStep()
        {
            // Steps advance by their numeric value. Only reaching Start triggers work, and Start
            // itself advances once more, so Start is never the current step after this call
            // returns.
            currentStep = (eRuleStep)((int)currentStep + 1);

            switch (currentStep)
            {
                case eRuleStep.Start:
                    Start();
                    break;
                case eRuleStep.Result:
                    break;
                case eRuleStep.End:
                    break;
            }
        }

        /// <summary>
        /// 업데이트 테스트
        /// </summary>
        public void Update()
        {
            // Ranking runs only during the countdown and the race; after Result, no further
            // finishes are detected here.
            switch (currentStep)
            {
                case eRuleStep.StartCountDown:
                    CalculateRank();
                    break;
                case eRuleStep.Race:
                    {
                        CalculateRank();
                    }
                    break;
            }
        }

        public bool IsRaceStart()
        {
            // Relies on eRuleStep being declared in race order.
            return (int)currentStep >= (int)eRuleStep.Start;
        }

        public bool IsRaceFinished()
        {
            return (int)currentStep >= (int)eRuleStep.Result;
        }


        public bool IsSendGoalIn()
        {
            return isSendGoalIn_;
        }

        public bool IsRetire()
        {
            return isRetire_;
        }
        #region "RaceLogic"
        //========================================================================
        // 레이스 로직 처리

        /// <summary>
        /// 카운트다운 시작 처리
        /// </summary>
        private void CountDown()
        {
            // Without a stage UI the countdown never starts, and the rule stays at StartCountDown.
            if (UISystem.uStage.UI != null)
            {
                UISystem.uStage.UI.StartCountdown(CountDownFinish);
            }
        }

        /// <summary>
        /// 카운트다운 종료 처리
        /// </summary>
        private void CountDownFinish()
        {
            MoveToNextStep();
        }

        /// <summary>
        /// 레이스 시작 처리
        /// </summary>
        private void Start()
        {
            // Players become active only here, at the end of the countdown.
            PlayerManager.Instance.ActivateAll(true);

            ReplayMgr.Ins.SetUpdateCheck(true);
            // The start time is set after activation, so GetCurrentLapTime counts from this frame.
            RaceStartTime = Time.time;

            MoveToNextStep();
        }


        /// <summary>
        /// 등수를 계산한다.
        /// </summary>
        private void CalculateRank()
        {
            // Sort order is finished racers first, then lower FinalRanking, then more laps, then
            // more SumRate; full ties compare as 0.
            raceInfoList.Sort(
                (_r1, _r2) =>
                {
                    if (_r1.GetIsFinishRace() == true && _r2.GetIsFinishRace() == false)
                    {
                        return -1;
                    }
                    else if (_r1.GetIsFinishRace() == false && _r2.GetIsFinishRace() == true)
                    {
                        return 1;
                    }
                    else
                    {
                        if (_r1.FinalRanking > _r2.FinalRanking)
                        {
                            return 1;
                        }
                        else if (_r1.FinalRanking < _r2.FinalRanking)
                        {
                            return -1;
                        }
                        else
                        {
                            if (_r1.Lap > _r2.Lap)
                            {
                                return -1;
                            }
                            else if (_r1.Lap < _r2.Lap)
                            {
                                return 1;
                            }
                            else
                            {
                                if (_r1.SumRate > _r2.SumRate)
                                {
                                    return -1;
                                }
                                else if (_r1.SumRate < _r2.SumRate)
                                {
                                    return 1;
                                }
                            }
                        }
                    }
                    return 0;
                }
            );

            // Unfinished racers get their list position as their ranking, while finishers keep
            // their finishing rank; for example, after two finishers, a racer at index 2 gets 3.
            for (int i = 0; i < raceInfoList.Count; i++)
            {
                if (raceInfoList[i].GetIsFinishRace() == false)
                {
                    raceInfoList[i].SetRanking(i+1);
                }
            }

            RaceInfo tempRaceInfo = null;

            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                tempRaceInfo = raceInfoList[i];
                if (tempRaceInfo == null)
                {
                    continue;
                }
                // Shows the goal line once the local player is past the middle of the final lap:
                // with MaxLap 3 and Lap 2, a SumRate of 2.6 exceeds 2.5.
                if (PlayerManager.Instance.IsLocalPlayer(tempRaceInfo.gameObject) == true
                    && MapManager.Instance.GetIsShowGoalLine() == false
                    && (tempRaceInfo.Lap + 1 == MaxLap && (tempRaceInfo.SumRate) > (tempRaceInfo.Lap + 0.5f)))
                {
                    MapManager.Instance.ShowGoalLineObject(true);
                }

                int currentLap = tempRaceInfo.Lap;
                // OldLap trails Lap, so each lap increase is handled once and passes the total
                // elapsed race time to SetBestLapTime.
                if (tempRaceInfo.OldLap < currentLap)
                {
                    tempRaceInfo.OldLap = currentLap;

                    tempRaceInfo.SetBestLapTime(GetCurrentLapTime());

                    if (PlayerManager.Instance.IsLocalPlayer(tempRaceInfo.gameObject) == true)
                    {
                        // 랩 수 갱신
                        UISystem.uStage.UI.ChangeLap(tempRaceInfo.OldLap);
                    }
                }

                // The first time a racer's lap count reaches MaxLap, it takes the next finishing
                // position; for example, the third finisher gets 3.
                if ((tempRaceInfo.GetIsFinishRace() == false) && (currentLap >= MaxLap))
                {
                    // 골인
                    tempRaceInfo.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
                    if (PlayerManager.Instance.IsLocalPlayer(tempRaceInfo.gameObject) == true)
                    {
                        // gui.. start
                        if (UISystem.uStage.Instance != null && UISystem.uStage.Instance.IsTutorial == true)
                        {
                            // 본인
                            isSendGoalIn_ = true;

                            // Ends the race as Retire does: Result step, race-over UI, AI control
                            // for the local car, then SetFinishRaceAll ranks everyone left.
                            currentStep = eRuleStep.Result;
                            UISystem.uStage.UI.RaceOver();
                            PlayerManager.Instance.ChangeLocalPlayerControllerToAI(true);

                            SetFinishRaceAll();

                            // The tutorial branch returns at once, so racers later in the list are
                            // not processed in this pass and no results are sent.
                            UISystem.uStage.Instance.Invoke("OpenTutorial", 1f);
                            return;
                        }
                        else
                        {
                            // 본인
                            // 서버전송
                            isSendGoalIn_ = true;

                            currentStep = eRuleStep.Result;
                            UISystem.uStage.UI.RaceOver();
                            PlayerManager.Instance.ChangeLocalPlayerControllerToAI(true);

                            SetFinishRaceAll();

                            // If no racer is a boss, 8 is sent as the boss ranking.
                            int bossRanking = 8;
                            for (int j = 0; j < raceInfoList.Count; ++j)
                            {
                                if (raceInfoList[j] == null)
                                {
                                    continue;
                                }
                                if (raceInfoList[j].IsBoss == true)
                                {
                                    bossRanking = raceInfoList[j].FinalRanking;
                                    break;
                                }
                            }

                            NativeServiceMgr.Instance.SetLeaderboard(tempRaceInfo);
                            // This branch does not return, so the loop keeps checking the
                            // remaining racers.
                            CampaignMgr.Instance.SendCampaignRaceEnd(tempRaceInfo, bossRanking);
                        }
                    }
                }
            }
        }

        private void SetFinishRaceAll()
        {
            RaceInfo tempRaceInfo = null;

            // One timestamp is taken so every unfinished racer is measured against the same
            // moment.
            float finishLapTime = GetCurrentLapTime();

            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                tempRaceInfo = raceInfoList[i];
                if (tempRaceInfo == null)
                {
                    continue;
                }

                if(tempRaceInfo.GetIsFinishRace() == false)
                {
                    // Each unfinished racer gets a finish time from MaxLap and the current time
                    // before sorting.
                    tempRaceInfo.CalculateFinishLapTime(MaxLap, finishLapTime);
                }
            }

            // Uses the same finished-first and ranking order as CalculateRank, but ties break on
            // the smaller FinishLapTime.
            raceInfoList.Sort(
                (_r1, _r2) =>
                {
                    if (_r1.GetIsFinishRace() == true && _r2.GetIsFinishRace() == false)
                    {
                        return -1;
                    }
                    else if (_r1.GetIsFinishRace() == false && _r2.GetIsFinishRace() == true)
                    {
                        return 1;
                    }
                    else
                    {
                        if (_r1.FinalRanking > _r2.FinalRanking)
                        {
                            return 1;
                        }
                        else if (_r1.FinalRanking < _r2.FinalRanking)
                        {
                            return -1;
                        }
                        else
                        {
                            if (_r1.FinishLapTime > _r2.FinishLapTime)
                            {
                                return 1;
                            }
                            else if (_r1.FinishLapTime < _r2.FinishLapTime)
                            {
                                return -1;
                            }
                        }
                    }
                    return 0;
                }
            );

            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                tempRaceInfo = raceInfoList[i];
                if (tempRaceInfo == null)
                {
                    continue;
                }
                if (tempRaceInfo.GetIsFinishRace() == false)
                {
                    // Unfinished racers continue the finishing counter in sorted order: with two
                    // finishers, the next three get 3, 4 and 5.
                    tempRaceInfo.SetFinishRanking(++finalRanking);
                }
            }
        }
        #endregion
    }
}
