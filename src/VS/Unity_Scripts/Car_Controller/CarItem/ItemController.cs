/*
 * Holds the one item a car carries and manages its life cycle through RaceManager.ItemFactory.
 * Init binds the owner and clears the trigger delegates. SetRandomItem rolls a weighted type;
 * SetItem and SetItemInMulti set a given type, applying the level before Activate. Use fires the
 * item and returns it to the factory once it is no longer usable. Reset and Restart release it
 * early. Unity trigger callbacks on this object are forwarded to whatever delegates are set.
 */
using UnityEngine;
using MyData.Data;
using Revolt3.Race.Item;
using Revolt3.Library;

namespace Revolt3.Car
{
	public class ItemController : MonoBehaviour
	{
		public delegate void	dOnTriggerEnter (Collider other);
		public delegate void	dOnTriggerExit (Collider other);
		public delegate void	dOnTriggerStay (Collider other);

        /// <summary>
        /// Null when the car holds nothing; every release path also sets it to null.
        /// </summary>
        protected Base          item;

        protected int           currentIceBulletCount   = 0;
        protected int           totalIceBulletCount     = 0;
        protected float         iceBulletInterval       = 0;
        protected float         iceBulletDuration       = 0;
        protected float         iceBulletSpeed          = 0;
        protected float         freezeTime              = 0;

        public dOnTriggerEnter  onTriggerEnterDelegate;
        public dOnTriggerExit   onTriggerExitDelegate;
        public dOnTriggerStay   onTriggerStayDelegate;

        public CarController    ownerCarCtrl_;


        public GameObject       Owner{ get; private set; }

        /// <summary>
        /// Reports None both without an item and for an item that is held but no longer usable.
        /// </summary>
        public Base.TYPE        ItemType
        {
            get
            {
                if( item == null ) return Base.TYPE.None;
                if( item.IsUsable == false ) return Base.TYPE.None;
                return item.Type;
            }
        }


/***********************************************************************************************************
 * public method
 * *********/
		public virtual void Init( CarController owner )
		{
            Owner           = owner.gameObject;
            ownerCarCtrl_   = owner;

            onTriggerEnterDelegate  = null;
            onTriggerExitDelegate   = null;
            onTriggerStayDelegate   = null;
        }

        public bool IsHaveItem()
        {
            return ( item == null ) == false;
        }


/***********************************************************************************************************
 * private method : Probability
 * *********/
        private Base.TYPE GetItem( RV3_ItemProbTable v_Table, int v_Weight )
        {
            // Walks the weights as cumulative ranges. With Firework 10 and WaterBomb 20, weight 5
            // gives FireWork, 15 gives WaterBomb and 30 moves on to Star.
            int acc = 0;

            acc += v_Table.FireworkWeight;
            if( v_Weight < acc ) { return Base.TYPE.FireWork; }

            acc += v_Table.WaterBombWeight;
            if( v_Weight < acc ) { return Base.TYPE.WaterBomb; }

            acc += v_Table.StarWeight;
            if( v_Weight < acc ) { return Base.TYPE.Star; }

            acc += v_Table.PowerRocketWeight;
            if( v_Weight < acc ) { return Base.TYPE.PowerRocket; }

            acc += v_Table.ShockwaveWeight;
            if( v_Weight < acc ) { return Base.TYPE.ShockWave; }

            acc += v_Table.ElectropulseWeight;
            if( v_Weight < acc ) { return Base.TYPE.ElectroPulse; }

            acc += v_Table.IceBulletWeight;
            if( v_Weight < acc ) { return Base.TYPE.IceBullet; }

            acc += v_Table.ButterWeight;
            if( v_Weight < acc ) { return Base.TYPE.Butter; }

            acc += v_Table.ShieldWeight;
            if( v_Weight < acc ) { return Base.TYPE.Shield; }

            acc += v_Table.NitroFuelWeight;
            if( v_Weight < acc ) { return Base.TYPE.NitroFuel; }

            return Base.TYPE.NitroFuel;// 만약 가중치가 잘못 됐다면 그냥 가속을 준다.
        }

        public void SetItemInMulti( GameObject _Target, Base.TYPE _type, int _ItemLevel )
        {
            // Stored first because SetItem reads RaceItemLevel for this type before calling
            // Activate.
            ownerCarCtrl_.RaceItemLevel[(int) _type]    = _ItemLevel;

            // Item Activate() 아래에서 ( Level 사용함 ).
            SetItem( _type );

            // The target is set after SetItem, so the item has already been activated when it
            // receives it.
            switch( item.Type )
            {
                case Base.TYPE.FireWork:
                    {
                        Firework    ft  = item as Firework;
                        ft.SetTargetInMulti( _Target );
                    }
                    break;

                case Base.TYPE.WaterBomb:
                    {
                        WaterBomb   from    = item as WaterBomb;
                        from.SetTargetInMulti( _Target );
                    }
                    break;
            }
        }

        public void SetItem( Base.TYPE _type )
        {
            // An item of the same type is kept and activated again; one of a different type is
            // reset and replaced from the factory.
            if( item != null )
            {
                // Not match. So re-setup
                if( item.Type != _type )
                {
                    item.Reset();
                    if (GameManager.Instance.RaceManager.ItemFactory != null)
                    {
                        item = GameManager.Instance.RaceManager.ItemFactory.Get(_type);
                    }
                }
            }
            else
            {
                // New create
                if (GameManager.Instance.RaceManager.ItemFactory != null)
                {
                    item = GameManager.Instance.RaceManager.ItemFactory.Get(_type);
                }
            }

            // 반드시 Activate 이전에 Level Setting.
            item.SetLevel( ownerCarCtrl_.RaceItemLevel[(int) _type] );
            item.Activate(this);
        }

		public virtual void SetRandomItem( RV3_ItemProbTable v_Table )
		{
			// Returns any held item to the factory before rolling a new one.
			if( item != null ){ Reset(); }


/*******************************************************************************************************
 * Probability
 * */
            int         _weight     = Constants.Random.Next(v_Table.MaxWeight);
            // The rolled weight is below MaxWeight, so it falls inside the ranges GetItem checks
            // as long as the weights add up to MaxWeight.
            Base.TYPE   _itemType   = GetItem( v_Table, _weight );


/*******************************************************************************************************
 * Item Spawn
 * */
            item    = GameManager.Instance.RaceManager.ItemFactory.Get( _itemType );

            // AI는 Multi 게임에서도 항상 실행.
			if ( item != null )
			{
				item.Activate (this);
				// Records the acquired type for replay only when the factory supplied an item.
				ownerCarCtrl_.SetReplayItemGet( _itemType );
			}
            else
            {
                Debug.LogError( "SetRandomItem : item == null : randItem = " + _itemType );
            }
        }

        /// <summary>
        /// Like Reset, but calls the item's Restart instead of Reset before returning it to the
        /// factory.
        /// </summary>
        public void Restart()
        {
            if( item != null )
            {
				if (GameManager.Instance.RaceManager.ItemFactory != null)
				{
					item.Restart();
					GameManager.Instance.RaceManager.ItemFactory.Release(item);
				}

                item    = null;
            }

            // Also stops coroutines started on this component.
            StopAllCoroutines();
        }

        public void Reset()
        {
            if( item != null )
            {
				if (GameManager.Instance.RaceManager.ItemFactory != null)
				{
					item.Reset();
					GameManager.Instance.RaceManager.ItemFactory.Release(item);
				}

                item    = null;
            }
            StopAllCoroutines();
        }

        public void Use()
		{
            if( item == null ) return;

			item.Use();

			// destroy
			if (!item.IsUsable)
			{
				if (GameManager.Instance.RaceManager.ItemFactory != null)
				{
					GameManager.Instance.RaceManager.ItemFactory.Release(item);
				}

				item = null;
			}
		}

        public GameObject GetTarget()
        {
            switch( item.Type )
            {
                case Base.TYPE.FireWork:
                    return ( item as Firework ).GetTarget();

                case Base.TYPE.WaterBomb:
                    return ( item as WaterBomb ).GetTarget();

                case Base.TYPE.PowerRocket:
                    // PowerRocket reports the car returned by GetPlayer(1) as its target, whoever
                    // fired it.
                    return Singleton<PlayerManager>.Instance.GetPlayer( 1 ).gameObject;

                default:
                    return null; 
            }
        }

        /// <summary>
        /// Trigger events reach items only through these delegates, which Init resets to null.
        /// </summary>
        public void OnTriggerEnter (Collider other)
        {
            if (onTriggerEnterDelegate != null) onTriggerEnterDelegate (other);
        }
        public void OnTriggerStay (Collider other)
        {
            if (onTriggerStayDelegate != null) onTriggerStayDelegate (other);
        }
        public void OnTriggerExit (Collider other)
        {
            if (onTriggerExitDelegate != null) onTriggerExitDelegate (other);
        }
	}
}
