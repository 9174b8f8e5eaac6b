/*
 * Holds the rule object and the item, projectile and effect helpers for one race, and chooses them
 * when Mode is assigned. Setting Mode releases the previous rule, builds a SpeedRule, MultiRule or
 * GPRule from GameMode, and creates or destroys helpers to match the play type; None drops the
 * rule and all three helpers. Most queries forward to the current rule and return fixed defaults
 * when none is set. GameMode must be assigned before Mode, because it is read only at that moment.
 */
using UnityEngine;
using Revolt3.Library;

using Revolt3;
using Revolt3.Race;
using Revolt3.Race.Item;
using Revolt3.Projectile;
using Revolt3.Effect;


using MyData;

namespace Revolt3.Race
{
    public class RaceManager
    {
        //===========================================================
        // RaceManager ----------------------------------------------
        //===========================================================
        #region "RaceManager class property"
        public eGameMode GameMode;

        private MyData.Data.ePlayType mode = MyData.Data.ePlayType.None;            // 게임 플레이 모드
        private IRule currentRule = null;                           // 모드별 룰
        private ItemFactory itemFactory = null;
        private ProjectileManager projectileManager = null;
        private EffectManager effectManager = null;
        #endregion

        #region "RaceManager class method"
        public ItemFactory ItemFactory
        {
            get { return itemFactory; }
        }

        public ProjectileManager ProjectileManager
        {
            get { return projectileManager; }
        }

        public EffectManager EffectManager
        {
            get { return effectManager; }
        }

        public MyData.Data.ePlayType Mode
        {
            get { return mode; }
            set
            {
                // Assigning Speed or Item releases the current rule and builds a new one, even
                // when Mode already holds that value.
                mode = value;
                if (currentRule != null)
                {
                    currentRule.Release();
                }

                switch (mode)
                {
                    // None releases the old rule above and then drops all three helpers.
                    case MyData.Data.ePlayType.None:
                        {
                            currentRule = null;
                            ReleaseManagerAndFactory();
                        }
                        break;

                    case MyData.Data.ePlayType.Speed:
                        {
                            // NORMAL, LIMIT and TRIAL share SpeedRule, MULTIPLAY uses MultiRule,
                            // and every other game mode gets a GPRule built with that mode.
                            if (GameMode == eGameMode.NORMAL || GameMode == eGameMode.LIMIT || GameMode == eGameMode.TRIAL)
                            {
                                currentRule = new SpeedRule();
                            }
                            else if (GameMode == eGameMode.MULTIPLAY)
                            {
                                currentRule = new MultiRule();
                            }		
							else
							{
								currentRule = new GPRule(GameMode);
							}
							
                            InitializeManagerAndFactory(mode);
                        }
                        break;

                    case MyData.Data.ePlayType.Item:
                        {
                            // Rule selection matches the Speed case; only the helpers created by
                            // InitializeManagerAndFactory differ.
                            if (GameMode == eGameMode.NORMAL || (GameMode == eGameMode.LIMIT || GameMode == eGameMode.TRIAL) )
                            {
                                currentRule = new SpeedRule();
                            }
                            else if (GameMode == eGameMode.MULTIPLAY)
                            {
                                currentRule = new MultiRule();
                            }
							else
							{
								currentRule = new GPRule(GameMode);
							}
							
                            InitializeManagerAndFactory(mode);
                        }
                        break;
                }
            }
        }

        public int MaxLap
        {
            get
            {
                if (currentRule != null)
                {
                    return currentRule.GetMaxLap();
                }

                // With no rule the race is treated as one lap; MaxPlayer below uses the same
                // default of 1.
                return 1;
            }
        }

        public int MaxPlayer
        {
            get
            {
                if (currentRule != null)
                {
                    return currentRule.GetMaxPlayer();
                }

                return 1;
            }
        }

        public float CurrentLapTime
        {
            get
            {
                if (currentRule != null)
                {
                    return currentRule.GetCurrentLapTime();
                }

                return 0;
            }
        }

        public int CurrentLapTimeToServer
        {
            get
            {
                if (currentRule != null)
                {
                    return currentRule.GetCurrentLapTimeToServer();
                }

                return 0;
            }
        }

        public bool DoNotSendToTheServer()
        {
            if (currentRule != null)
            {
                // Returns true once the rule has sent its goal-in, or once its step has reached
                // Result or any step declared after it; with no rule it returns false.
                if (currentRule.IsSendGoalIn() == true || (int)currentRule.GetCurrentStep() >= (int)eRuleStep.Result)
                {
                    return true;
                }
            }
            return false;
        }
        

        public RaceInfo GetRaceInfo(int _Slot)
        {
            if (currentRule != null)
            {
                return currentRule.GetRaceInfo(_Slot);
            }
            return null;
        }

        public eRuleStep GetRaceStep()
        {
            if (currentRule != null)
            {
                return currentRule.GetCurrentStep();
            }

            // Without a rule this reports the first step, so callers see a race that has not
            // started.
            return eRuleStep.StartCountDown;

        }

        /// <summary>
        /// Each helper gets OnDestroy before its field is nulled, and the null checks make a second
        /// call do nothing.
        /// </summary>
        void ReleaseManagerAndFactory()
        {
            if (itemFactory != null)
            {
                itemFactory.OnDestroy();
                itemFactory = null;
            }

            if (projectileManager != null)
            {
                projectileManager.OnDestroy();
                projectileManager = null;
            }
            if (effectManager != null)
            {
                effectManager.OnDestroy();
                effectManager = null;
            }
        }

        /// <summary>
        /// Item play needs the item factory and projectile manager, so they are created on demand,
        /// and any other play type destroys them. The effect manager is created once and kept
        /// across later calls, so it keeps the play type it was first built with until
        /// ReleaseManagerAndFactory clears it.
        /// </summary>
        void InitializeManagerAndFactory(MyData.Data.ePlayType _PlayType)
        {

            if (_PlayType == MyData.Data.ePlayType.Item)
            {
                if (itemFactory == null)
                {
                    
                    itemFactory = new ItemFactory();
                }

                if (projectileManager == null)
                {
                    projectileManager = new ProjectileManager();
                }
            }
            else
            {
                if (itemFactory != null)
                {
                    itemFactory.OnDestroy();
                    itemFactory = null;
                }
                if (projectileManager != null)
                {
                    projectileManager.OnDestroy();
                    projectileManager = null;

                }
            }

            if (effectManager == null)
            {
                effectManager = new EffectManager(_PlayType);
            }
        }

        public bool IsRaceStart()
        {
            if (currentRule != null)
                return currentRule.IsRaceStart();
            return false;
        }

        public bool IsRaceFinished()
        {
            if (currentRule != null)
                return currentRule.IsRaceFinished();
            return false;
        }

        public bool IsRetire()
        {
            if(currentRule != null)
            {
                return currentRule.IsRetire();
            }
            return false;
        }

        public void SetRuleStep(eRuleStep _Set)
        {
            if (currentRule != null)
            {
                currentRule.SetRuleStep(_Set);
            }
        }

        #endregion
        #region "RaceManager class virtual method"
        /// <summary>
        /// 새로운 대결이 잡혔음을 알림.
        /// </summary>
        public void ReadyRace()
        {
            if (currentRule != null)
            {
                
                currentRule.ReadyRace();
            }
        }

        public void RestartScene()
        {
            // Unlike the other members, this calls Release without a null check, so a rule must
            // already be set.
            currentRule.Release();
            ReleaseManagerAndFactory();
        }

        public void Retire()
        {
            if (currentRule == null)
            {
                return;
            }
            // Replay retire info is recorded before the rule handles the retirement.
            ReplayMgr.Ins.SetRetireInfo();
            currentRule.Retire();
        }
        

        /// <summary>
        /// Only the rule and the projectile manager are driven per frame here; the item factory and
        /// effect manager get no Update call from this class.
        /// </summary>
        public void Update()
        {
            if (currentRule != null)
            {
                currentRule.Update();
            }

            if (projectileManager != null)
            {
                projectileManager.Update();
            }
        }

        /// <summary>
        /// Resets the rule first, then the projectile manager, item factory and effect manager,
        /// skipping any that are not present.
        /// </summary>
        public void Restart()
        {
            if (currentRule != null)
            {
                currentRule.Restart();
            }
            if (projectileManager != null)
            {
                projectileManager.Restart();
            }
            if (itemFactory != null)
            {
                itemFactory.Restart();
            }
            if (effectManager != null)
            {
                effectManager.Reset();
            }
        }

        /// <summary>
        /// The finalizer runs whenever the garbage collector reaches it, so setting Mode to None or
        /// calling RestartScene releases the helpers at a known time.
        /// </summary>
        ~RaceManager()
        {
            ReleaseManagerAndFactory();
        }
        #endregion
    }
}
