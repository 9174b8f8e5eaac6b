using UnityEngine;
using Revolt3.Car;

namespace Revolt3.Race.Item
{
	public abstract class Base
	{
        /// <summary> The number of items. </summary>
        public const int    ItemCount   = 13;
        /// <summary> Start the index. </summary>
        public const int    ItemStartIndex = 0;
        /// <summary> First item. </summary>
        public const TYPE   FirstItem   = TYPE.Booster;
        /// <summary> Last item. </summary>
        public const TYPE   LastItem    = TYPE.NitroFuel;

        public enum TYPE
		{
            /// <summary> There is no item. </summary>
			None = -1,

            /// <summary> Booster. </summary>
            Booster,
            /// <summary> Fireworks. </summary>
            FireWork,
            /// <summary> Water balloon. </summary>
            WaterBomb,
            /// <summary> star. </summary>
            Star,
            /// <summary> Power Rocket. </summary>
            PowerRocket,
            /// <summary> Shock wave. </summary>
            ShockWave,
            /// <summary> Electromagnetic pulse. </summary>
            ElectroPulse,
            /// <summary> Ice bullet. </summary>
            IceBullet,
            /// <summary> Smoke bullet. </summary>
            SmokeShell,
            /// <summary> Oil. </summary>
            Butter,
            /// <summary> Shield. </summary>
            Shield,
            /// <summary> Super booster. </summary>
            SuperBooster,
            /// <summary> Nitro fuel. </summary>
            NitroFuel,
            /// <summary> Item max. </summary>
            Max,
		};

        protected ItemController itemController;

        /// <summary> Item Type. </summary>
        public TYPE Type { get; protected set; }
        /// <summary> Number of remaining items. </summary>
        public int  Count { get; protected set; }
        /// <summary> Item level. </summary>
        public int Lv_ { get; protected set; }

        /// <summary> Item own. </summary>
        public GameObject Owner { get; protected set; }
		/// <summary> Available items? </summary>
		public bool IsUsable
		{
			get { return (0 < Count); }
		}

		/// <summary> Item Enabled. </summary>
        public virtual void Activate(ItemController _itemController)
		{
            
			Count		    = 1;

            itemController  = _itemController;
            Owner 		    = _itemController.Owner;
		}

		/// <summary> Clears all information of item. </summary>
        public virtual void Reset()
		{
            Owner   = null;
			Count   = 0;
		}

		/// <summary> Resets all information of item to the value to begin. </summary>
        public virtual void Restart()
		{
			Reset();
		}

        /// <summary> Set level of item. </summary>
        public abstract void SetLevel(int _Lv);

        /// <summary> Use a item. </summary>
        public abstract void Use();


        public static int  ConvertItemIndex(TYPE type)
        {
            if(type > TYPE.None && type < TYPE.Max)
            {
                return (int)type - (int)FirstItem;
            }

            return -1;
        }
	}
}
