/*
 * Decides when an AI-driven car fires the item it holds. Init turns the AI's usage-probability
 * table into per-type rates. SetRandomItem then arms the controller. Update, only in Item race
 * mode and outside replay, rolls at most once per coolTime. CheckItemUsing picks a rate: a flat
 * cached one for most types, or one that depends on the target for FireWork, WaterBomb and
 * PowerRocket. On success the item is used at once, or after _itemUseDelay with a warning marker
 * if the item asks the AI to wait.
 */
using UnityEngine;
using Revolt3.Library;
using Revolt3.Race.Item;
using MyData.Data;     


namespace Revolt3.Car
{
	public class ItemControllerForAI : ItemController
	{
        /// <summary>
        /// Stays null when ItemUseSetting is 0 or the lookup fails; every rate is then 0, so this
        /// AI never uses an item.
        /// </summary>
        MyData.Data.RV3_AIItemUseProbTable	itemUseData;

        /// <summary>
        /// Set by SetRandomItem and cleared once a use is decided, so each acquired item triggers
        /// at most one decision.
        /// </summary>
        bool    isUse = false;
        float   updateTime  = 0;
        float   coolTime    = 0;

        float   _itemUseDelay;

        /// <summary>
        /// Slot i holds the rate for type FireWork + i; slots for the three targeted types and for
        /// types GetRate does not map stay 0.
        /// </summary>
        float []    rateList    = new float[ 13 ];

        void	Awake() 
        {
            _itemUseDelay = DataManager.GetRV3_GlobalWeightTable_REAL( Constants.GlobalWeight_REAL.AIItemUseDelay ).Value;
        }


/*******************************************************************************************************
 * 확률 먼저 구한다.
 * ****/
	    public float GetRate( RV3_AIItemUseProbTable _itemUseData, Base.TYPE type )
        { 
            // Types not listed return 0, and a rate of 0 never passes the roll because random is
            // never below 0.
            switch( type )
            {
                case Base.TYPE.Star          : return _itemUseData.StarRate;
                case Base.TYPE.ShockWave     : return _itemUseData.ShockwaveRate;
                case Base.TYPE.ElectroPulse  : return _itemUseData.ElectropulseRate;
                case Base.TYPE.IceBullet     : return _itemUseData.IceBulletRate;
                case Base.TYPE.SmokeShell    : return _itemUseData.MagneticBombRate;
                case Base.TYPE.Butter        : return _itemUseData.ButterRate;
                case Base.TYPE.Shield        : return _itemUseData.ShieldRate;
                case Base.TYPE.SuperBooster  : return _itemUseData.SuperBoosterRate;
                case Base.TYPE.NitroFuel     : return _itemUseData.NitroRate;

                // Exception
                default                      : return 0;
            }
        }

        /// <summary>
        /// The three excluded types get their rate in CheckItemUsing from their current target, not
        /// from rateList.
        /// </summary>
        public static bool IsSimpleRate( Base.TYPE type )
        {
            switch( type )
            {
                case Base.TYPE.FireWork:
                case Base.TYPE.WaterBomb:
                case Base.TYPE.PowerRocket:

                    return false;

                default : return true;
            }
        }


		public override void Init( CarController owner )
		{
			base.Init(owner);

            AI.AIInfo       aiInfo  = GetComponentInParent<AI.AIInfo>();

            if( aiInfo.ItemUseSetting == 0 ) return;

            itemUseData = DataManager.GetRV3_AIItemUseProbTable( aiInfo.ItemUseSetting );

            if( itemUseData == null ) return;


            for( int i = 0, n = rateList.Length; i < n; ++i )
            {
                Base.TYPE   type    = (Base.TYPE) ( (int) Base.TYPE.FireWork + i );

                if( IsSimpleRate( type ) == false ) continue;


/*******************************************************************************************************
 * 확률 먼저 구한다.
 * ****/
                rateList[i] = GetRate( itemUseData, type );
            }

			coolTime = itemUseData.CoolTime;
		}

		public override void SetRandomItem (RV3_ItemProbTable v_Table)
		{
			base.SetRandomItem (v_Table);

            isUse   = true;
            updateTime  = Time.time;
		}

		void Update()
		{
			if( GameManager.Instance.CurrentRaceMode != MyData.Data.ePlayType.Item ) return;
			// 이 상황이라면 아이템 사용하지 않음.
			// 획득한 아이템이 없을 경우 

			if (isUse == false) 
			{
				return;
			}

            if( item == null ) return;

			if( ( ReplayMgr.Ins != null ) && ReplayMgr.Ins.IsReplayMode_ == true ) return;

            // A failed roll leaves isUse true, so with coolTime 0.5 the AI retries at most twice a
            // second until it succeeds.
            if( updateTime > Time.time ) return;
            updateTime  = Time.time + coolTime;

            bool    _wait;

			if( CheckItemUsing( out _wait ) == true )
			{
                if( _wait == false ){  UseItem(); }
                else
                {
                    if( UISystem.uStage.UI != null )
                        UISystem.uStage.UI.DisplayWarningMarker( true );
                    // isUse is cleared below right away, so no second roll happens while this
                    // delayed call is pending.
                    Invoke( "UseItem", _itemUseDelay );
                }

				isUse = false;	// Use item					
			}
		}

        void UseItem()
        {
            // Types other than the four listed record a -1 replay item event here, outside replay
            // mode.
            switch( ItemType )
            {
                // Replay 동기화
                case Base.TYPE.FireWork:
                case Base.TYPE.WaterBomb:
                case Base.TYPE.PowerRocket:
                case Base.TYPE.IceBullet:
                // for CS_REPLAY
                // have own sync timing

					break;
					
				default:
					if (ReplayMgr.Ins.IsReplayMode_ == false) { ownerCarCtrl_.SetReplayItemEvent( -1 ); }
					break;
            }
            Use();
        }

		bool CheckItemUsing( out bool _wait)
		{
			float	rate = 0.0f;
			bool	wait = false;
			// A value of at least 0 and below 1, compared against the chosen rate.
			double random = Constants.Random.NextDouble(); // return 0~1

            if( IsSimpleRate( item.Type ) )
            {
                int     typeIndex   = (int) item.Type;
                // For example, the type FireWork + 3 reads rateList[3].
                rate                = rateList[ typeIndex - (int) Base.TYPE.FireWork ];

                switch( item.Type )
                {
                    case Base.TYPE.Star:
                        wait = ( item as Star ).GetAIDelay();
                        break;

                    case Base.TYPE.ShockWave:
                        wait = ( item as ShockWave ).GetAIDelay();
                        break;
                }
            }
            else if( itemUseData != null )
            {
                switch( item.Type )
                {
                    case Base.TYPE.FireWork:
                        {
                            GameObject go = (item as Firework).GetTarget();

                            // With no target the non-target rate applies; otherwise the rate
                            // depends on whether the target car is AI-controlled.
                            if ( go == null )                 rate = itemUseData.FireworkNonTargetRate;

                            else
                            {
                                CarController caller = go.GetComponent< CarController >();
                                if (caller.ControlType == CarInfo.Control.AI)   rate = itemUseData.FireworkAITargetRate;
                                else                                            rate = itemUseData.FireworkUserTargetRate;
                            }

						    wait    = ( item as Firework ).GetAIDelay();
                        }

					    break;

				    case Base.TYPE.WaterBomb:
					    {
						    GameObject go = (item as WaterBomb).GetTarget();
						    if ( go == null )
							    rate = itemUseData.WaterbombNonTargetRate;
						    else
						    {
							    CarController caller = go.GetComponent<CarController>();
							    if (caller.ControlType == CarInfo.Control.AI)
								    rate = itemUseData.WaterbombAITargetRate;
							    else
								    rate = itemUseData.WaterbombUserTargetRate;
						    }
						    wait = (item as WaterBomb).GetAIDelay();
					    }
					    break;
				    case Base.TYPE.PowerRocket:
					    {
						    {
							    // PowerRocket uses the car returned by GetPlayer(1): a local
							    // player, this car itself, or another AI car each have their own
							    // rate.
							    CarController highR = Singleton<PlayerManager>.Instance.GetPlayer( 1 );
							    if ( highR.ControlType == CarInfo.Control.LocalPlayer )
								    rate = itemUseData.PowerRocketUserTargetRate;
							    else if ( highR.gameObject == Owner )
								    rate = itemUseData.PowerRocketNonTargetRate;
							    else
								    rate = itemUseData.PowerRocketAITargetRate;
							    wait = (item as PowerRocket).GetAIDelay();
						    }
					    }
					    break;
                }
            }

			_wait = wait;
			// A rate of exactly 1 always fires; otherwise, with rate 0.3, a roll of 0.25 fires and
			// 0.4 does not.
			if (rate == 1.0f || random < rate)
				return true;

            // 이 곳으로 나오면 아이템 사용은 하지 않음.
			return false;
		}
	}
}
