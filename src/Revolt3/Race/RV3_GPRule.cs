/*
 * Runs the rule flow of a grand-prix race. Construction prepares the players and a RaceInfo
 * component for them, ReadyRace starts the UI countdown, and the countdown's callback advances the
 * step into Start, which unlocks the players and records the start time. While the step is
 * StartCountDown or Race, each Update call re-sorts and re-ranks the RaceInfo list and records
 * finishes. When the local player finishes or retires, the step jumps to Result, unfinished racers
 * get a projected time and a final rank, and the result is shown in replays or sent otherwise.
 * Release removes the components and ends the rule.
 */
using System.Collections.Generic;
using UnityEngine;
using Revolt3.Mode;
using Revolt3.Library;
using Revolt3.Race.Item;
using UISystem;


namespace Revolt3.Race
{
    public class GPRule : IRule
    {

        private const eRuleStep firstStep = eRuleStep.StartCountDown;
        private const string strStartPoint = "StartPositions";

        private eGameMode               GameMode_;
        private eRuleStep               currentStep;
        private List<RaceInfo> 			raceInfoList;
        /// <summary>
        /// Count of final ranks handed out so far; each finisher takes ++finalRanking, so the first
        /// finisher gets 1, the second 2.
        /// </summary>
        private int 					finalRanking;
        /// <summary>
        /// Set once the local player's result has been recorded by a goal-in or a retire;
        /// IsSendGoalIn reports it.
        /// </summary>
        private bool                    isSendGoalIn_;

        public int MaxLap { get; private set; }

        // Elapsed time after the start
        private float RaceStartTime;
        private bool isRetire_; // Retired?
        
        public GPRule(eGameMode _GameMode)
        {
            GameMode_       = _GameMode;
            isSendGoalIn_   = false;

            InitValues();
        }

        // Interfaceに対する処理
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
            // The time recorded when Start ran is subtracted, so this is seconds since the race
            // began, not since the current lap began; before Start runs, RaceStartTime still holds
            // the float default of zero.
            return Time.time - RaceStartTime;
        }

        public int GetCurrentLapTimeToServer()
        {
            // Seconds become whole milliseconds by truncation, e.g. 12.3456 s gives 12345.
            return (int)(GetCurrentLapTime() * 1000f);
        }

        public eRuleStep GetCurrentStep()
        {
            return currentStep;
        }
        
        public RaceInfo GetRaceInfo(int _Slot)
        {
            // Only the upper bound is checked: a slot at or past the count gives null.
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
            // CountDown starts the countdown only when the stage UI exists; without it,
            // CountDownFinish is never called and the step stays at StartCountDown.
            CountDown();
            CalculateRank();
        }

        private void InitValues()
        {
            MaxLap				= GPMgr.Instance.WGPInfo_.Lap;					//	Lapを取ってくる

            currentStep			= eRuleStep.StartCountDown;
            finalRanking		= 0;

            // 全員のスタートが開始するまで、操作できなくする
            PlayerManager.Instance.ChangeLocalPlayerControllerToAI(false);
            // Players stay inactive through the countdown until Start activates them again.
            PlayerManager.Instance.ActivateAll(false);

            // A ReplayMgr is created from a bundle asset when none exists yet, because the code
            // below and later steps call ReplayMgr.Ins directly.
            if (ReplayMgr.Ins == null)
            {
                GameObject go = BundleMgr.Ins.LoadAsset(Constants.ResourcePath.ReplayMgr, null) as GameObject;
                GameObject.Instantiate(go);
            }
            // Replay updating is held off until Start turns it back on.
            ReplayMgr.Ins.SetUpdateCheck(false);
            
            // The list order becomes rank order once CalculateRank sorts it, so an index is not a
            // fixed player slot.
            raceInfoList		= PlayerManager.Instance.AddComponentToPlayers_List<RaceInfo>();
            isRetire_           = false;
            isSendGoalIn_       = false;
        }

        public void Restart()
        {
            // InitValues runs again, so MaxLap, the step, finalRanking and both flags return to
            // their starting values and the RaceInfo list is fetched again before the item boxes
            // and racers are reset.
            InitValues();

            PlayerManager.Instance.Restart();   // 全プレイヤーを共用。

            ItemBoxZone[] itemBoxZone = MapManager.Instance.GetItemBox();
            for (int i = 0; i < itemBoxZone.Length; ++i)
            {
                itemBoxZone[i].Reset();
            }

            ItemBoxZone[] RewardItemBoxZone = MapManager.Instance.GetRewardItemBox();
            for (int i = 0; i < RewardItemBoxZone.Length; ++i)
            {
                RewardItemBoxZone[i].Reset();
            }

            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                raceInfoList[i].Restart();
            }

            CalculateRank();
        }

        public void Retire()
        {
            isRetire_ = true;

            int playerSlot_ = 0;
            // The list is sorted by rank, so the local player's index is searched for; the last
            // match wins, and 0 is kept if none matches.
            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                if (PlayerManager.Instance.IsLocalPlayer(raceInfoList[i].gameObject))
                {
                    playerSlot_ = i;
                }
            }
            // ユーザーのプレイ結果を送信。
            raceInfoList[playerSlot_].SetIsFinishRace(++finalRanking, GetCurrentLapTime());
            isSendGoalIn_	= true;

            
            // Retiring ends the race the same way as a goal-in: the Result step, AI control of the
            // local car, and projected finishes for the rest.
            currentStep		= eRuleStep.Result;
            UISystem.uStage.UI.RaceOver();

            PlayerManager.Instance.ChangeLocalPlayerControllerToAI(true);

            SetFinishRaceAll();

            // リプレイ時はランキング情報の送信は行わない
            if (ReplayMgr.Ins.IsReplayMode_)
            {
                if (UISystem.uStage.UI != null)
                {
                    UISystem.uStage.UI.WGPResult();
                }
            }
            else
            {
                // The distance sent is the track length times MaxLap, the full race distance.
                NativeServiceMgr.Instance.SetLeaderboard(raceInfoList[playerSlot_]);
                //	GPモードメッセージ処理	--
                GPMgr.Instance.SendWGPRaceEnd(MapManager.Instance.GetTrackLength() * MaxLap, raceInfoList[playerSlot_]);
            }
        }

        public void Release()
        {
            // コンポーネントを外す。
            for (int i = 0; i < raceInfoList.Count; ++i)
            {
                Object.Destroy(raceInfoList[i]);
            }
            raceInfoList.Clear();

            currentStep		= eRuleStep.End;
        }

        // Always it go on next step after do last Step
        public void MoveToNextStep()
        {
            // The step advances by its numeric value, so eRuleStep's declaration order defines the
            // flow. Entering Start runs Start, which advances once more, so one countdown callback
            // passes through Start into the following step.
            currentStep = (eRuleStep)((int)currentStep + 1);

            switch ( currentStep )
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

        public void Update()
        {
            // Ranking happens only in these two steps; once Result is set, Update does nothing
            // further.
            switch(currentStep)
            {
                case eRuleStep.StartCountDown:
                    CalculateRank();
                    break;
                    
                case eRuleStep.Race:
                    CalculateRank();
                    break;
            }
        }

        // Race Started
        public bool IsRaceStart()
        {
            // Both checks compare numeric step values and rely on eRuleStep's declaration order.
            return (int)eRuleStep.Start <= (int)currentStep;
        }

        // Finish Race?
        public bool IsRaceFinished()
        {
            return (int)eRuleStep.Result <= (int)currentStep;
        }

        // Goal in this race
        public bool IsSendGoalIn()
        {
            return isSendGoalIn_;
        }

        // Retired?
        public bool IsRetire()
        {
            return isRetire_;
        }

        // Show StartCountDown before starting in Start step
        private void CountDown()
        {
            if (UISystem.uStage.UI != null)
            {
                UISystem.uStage.UI.StartCountdown(CountDownFinish);
            }
        }

        // Run MoveNextStep after CountDown
        private void CountDownFinish()
        {
            MoveToNextStep();
        }

        private void Start()
        {
            // 開始出来るように
            PlayerManager.Instance.ActivateAll(true);
            ReplayMgr.Ins.SetUpdateCheck(true);

            RaceStartTime = Time.time;
            MoveToNextStep();
        }

        // 順位計算
        private void CalculateRank()
        {
            // Finished racers sort ahead of unfinished ones. When both are in the same group, the
            // lower FinalRanking comes first, and equal values fall through to the progress checks
            // below.
            raceInfoList.Sort((_r1, _r2) =>
            {
                if (_r1.GetIsFinishRace() && !_r2.GetIsFinishRace())
                {
                    return -1;
                }
                else if (!_r1.GetIsFinishRace() && _r2.GetIsFinishRace())
                {
                    return 1;
                }
                else
                {
                    // 完走者
                    if(_r1.FinalRanking > _r2.FinalRanking)
                    {
                        return 1;
                    }
                    else if(_r1.FinalRanking < _r2.FinalRanking)
                    {
                        return -1;
                    }
                }

                // Remaining ties are ordered by more laps first, then by larger SumRate, so a
                // racer further around the track ranks higher.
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

                return 0;
            });

            // Only unfinished racers take their running rank from their list position; finished
            // racers keep the rank they got on finishing.
            for (int ii = 0; ii < raceInfoList.Count; ++ii)
            {
                if (!raceInfoList[ii].GetIsFinishRace())
                {
                    raceInfoList[ii].SetRanking(ii + 1);
                }
            }

            RaceInfo rInfo = null;
            for (int ii = 0; ii < raceInfoList.Count; ++ii)
            {
                rInfo = raceInfoList[ii];
                if (rInfo == null)
                {
                    continue;
                }

                // ベストラップを求める
                if (rInfo.OldLap < rInfo.Lap)
                {
                    // OldLap trails Lap, so each lap increase is handled once; SetBestLapTime
                    // receives the elapsed race time, not a per-lap time.
                    rInfo.OldLap = rInfo.Lap;
                    rInfo.SetBestLapTime(GetCurrentLapTime());

                    if (PlayerManager.Instance.IsLocalPlayer(rInfo.gameObject))
                    {
                        uStage.UI.ChangeLap(rInfo.OldLap);
                    }
                }

                if (PlayerManager.Instance.IsLocalPlayer(rInfo.gameObject))
                {
                    // ゴールラインの表示
                    if (!MapManager.Instance.GetIsShowGoalLine() &&                  //  まだ表示されていない
                        (rInfo.Lap + 1) == MaxLap &&                                 //  ラスト一週直前
                        rInfo.SumRate > (float)(rInfo.Lap + 0.5f))                    //  半周以上走行が半分
                    {
                        // Example with MaxLap 3: at Lap 2, Lap + 1 equals 3, and a SumRate of 2.6
                        // exceeds 2.5, so the goal line appears once the local player is past the
                        // middle of the last lap.
                        MapManager.Instance.ShowGoalLineObject(true);               //  ゴールラインを表示する
                    }

                    //	ゴイン
                    if (!rInfo.GetIsFinishRace() && rInfo.Lap >= MaxLap)
                    {
                        // ユーザーのプレイ結果を送信。
                        rInfo.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
                        isSendGoalIn_ = true;
                        // Setting Result stops later Update calls from ranking, but this loop
                        // still finishes its pass, so other racers already past MaxLap are
                        // recorded in the same pass.
                        currentStep = eRuleStep.Result;
                        UISystem.uStage.UI.RaceOver();


                        PlayerManager.Instance.ChangeLocalPlayerControllerToAI(true);

                        // The local player's finish ends the race for everyone, so the others get
                        // projected times and ranks now.
                        SetFinishRaceAll();

                        // リプレイ時はランキング情報の送信は行わない
                        if (ReplayMgr.Ins.IsReplayMode_)
                        {
                            if (UISystem.uStage.UI != null) 
                            {
                                UISystem.uStage.UI.WGPResult();
                            }
                        }
                        else
                        {
                            //	車のタイプ、ランクの取得	--
                            if (GPMgr.Instance.curGpxCarRank == MyData.Data.eCarRankType.D)
                                NativeServiceMgr.Instance.SetLeaderboard(NativeServiceMgr.eLeaderboardType.GP_D, 1);

                            else if (GPMgr.Instance.curGpxCarRank == MyData.Data.eCarRankType.C)
                                NativeServiceMgr.Instance.SetLeaderboard(NativeServiceMgr.eLeaderboardType.GP_C, 1);

                            else if (GPMgr.Instance.curGpxCarRank == MyData.Data.eCarRankType.B)
                                NativeServiceMgr.Instance.SetLeaderboard(NativeServiceMgr.eLeaderboardType.GP_B, 1);

                            // Besides the rank-specific board above, which is set only for ranks
                            // D, C and B, the racer's own result goes to the leaderboard, then the
                            // race end is sent with the full race distance.
                            NativeServiceMgr.Instance.SetLeaderboard(rInfo);

                            GPMgr.Instance.SendWGPRaceEnd(MapManager.Instance.GetTrackLength() * MaxLap, rInfo);
                        }
                    }
                }
                else
                {
                    //	ゴイン
                    if (!rInfo.GetIsFinishRace() && rInfo.Lap >= MaxLap)
                    {
                        // Other racers only record their finish; the race continues until the
                        // local player finishes or retires.
                        rInfo.SetIsFinishRace(++finalRanking, GetCurrentLapTime());
                    }
                }
            }
        }

        private void SetFinishRaceAll()
        {
            RaceInfo rInfo = null;
            // One elapsed time is taken for all projections, so every unfinished racer is
            // projected from the same moment.
            float lapTime = GetCurrentLapTime();
            for (int ii = 0; ii < raceInfoList.Count; ++ii)
            {
                rInfo = raceInfoList[ii];
                if (rInfo == null)
                {
                    continue;
                }

                if (!rInfo.GetIsFinishRace())
                {
                    // Unfinished racers get a FinishLapTime computed from the lap count and the
                    // current time; the sort below orders them by it.
                    rInfo.CalculateFinishLapTime(MaxLap, lapTime);
                }
            }

            raceInfoList.Sort((_r1, _r2) =>
            {
                if (_r1.GetIsFinishRace() && !_r2.GetIsFinishRace())
                {
                    return -1;
                }
                else if (!_r1.GetIsFinishRace() && _r2.GetIsFinishRace())
                {
                    return 1;
                }
                else
                {
                    // 完走者
                    if (_r1.FinalRanking > _r2.FinalRanking)
                    {
                        return 1;
                    }
                    else if (_r1.FinalRanking < _r2.FinalRanking)
                    {
                        return -1;
                    }
                
                    // Within a group with equal FinalRanking, the shorter FinishLapTime comes
                    // first; this is what orders the unfinished racers by their projected times.
                    return _r1.FinishLapTime > _r2.FinishLapTime ? 1 : _r1.FinishLapTime < _r2.FinishLapTime ? -1 : 0;
                }
            });

            for (int ii = 0; ii < raceInfoList.Count; ++ii)
            {
                rInfo = raceInfoList[ii];
                if (rInfo == null)
                {
                    continue;
                }

                if (!rInfo.GetIsFinishRace())
                {
                    // Unfinished racers continue the numbering after the finishers, e.g. with
                    // finalRanking at 2, four of them get 3, 4, 5 and 6 in projected-time order.
                    rInfo.SetFinishRanking(++finalRanking);
                }
            }
        }
    }
}
