/*
 * Holds one MemoryPool per item type and routes requests by Base.TYPE. Get takes an instance from
 * the matching pool, and Release returns one to the pool picked from its own Type. Restart resets
 * the ShockWave items held in their pool, and ReleaseAll, also reached through OnDestroy, disposes
 * every pool.
 */
using Revolt3.Library;
namespace Revolt3.Race.Item
{
    public class ItemFactory
    {
        /// <summary>
        /// There are twelve pools, one per item class. Each is created in the constructor and never
        /// reassigned.
        /// </summary>
        MemoryPool<BoosterItem> boosterPool;
        MemoryPool<Firework> fireworkPool;
        MemoryPool<ElectroPulse> electroPulsePool;
        MemoryPool<ShockWave> shockWavePool;
        MemoryPool<Star> starPool;
        MemoryPool<PowerRocket> powerRocketPool;
        MemoryPool<Shield> shieldPool;
        MemoryPool<SuperBooster> superBoosterPool;
        MemoryPool<NitroFuel> nitroFuelPool;
        MemoryPool<WaterBomb> waterBombPool;
        MemoryPool<Butter> butterPool;
        MemoryPool<IceBullet> iceBulletPool;

        /// <summary>
        /// Every pool gets the same three constructor arguments.
        /// </summary>
        public ItemFactory()
        {
            boosterPool = new MemoryPool<BoosterItem>(Constants.EffectCount, true, 30);
            fireworkPool = new MemoryPool<Firework>(Constants.EffectCount, true, 30);
            waterBombPool = new MemoryPool<WaterBomb>(Constants.EffectCount, true, 30);
            electroPulsePool = new MemoryPool<ElectroPulse>(Constants.EffectCount, true, 30);
            shockWavePool = new MemoryPool<ShockWave>(Constants.EffectCount, true, 30);
            starPool = new MemoryPool<Star>(Constants.EffectCount, true, 30);
            powerRocketPool = new MemoryPool<PowerRocket>(Constants.EffectCount, true, 30);
            shieldPool = new MemoryPool<Shield>(Constants.EffectCount, true, 30);
            superBoosterPool = new MemoryPool<SuperBooster>(Constants.EffectCount, true, 30);
            nitroFuelPool = new MemoryPool<NitroFuel>(Constants.EffectCount, true, 30);
            butterPool = new MemoryPool<Butter>(Constants.EffectCount, true, 30);
            iceBulletPool= new MemoryPool<IceBullet>(Constants.EffectCount, true, 30);
        }

        /// <summary>
        /// An item type without a case here returns null, so callers must handle a missing item.
        /// </summary>
        public Base Get(Base.TYPE type)
        {
            switch (type)
            {
                case Base.TYPE.Booster:
                    return boosterPool.Get();
                case Base.TYPE.FireWork:
                    return fireworkPool.Get();
                case Base.TYPE.WaterBomb:
                    return waterBombPool.Get();
                case Base.TYPE.ElectroPulse:
                    return electroPulsePool.Get();
                case Base.TYPE.ShockWave:
                    return shockWavePool.Get();
                case Base.TYPE.Star:
                    return starPool.Get();
                case Base.TYPE.PowerRocket:
                    return powerRocketPool.Get();
                case Base.TYPE.Shield:
                    return shieldPool.Get();
                case Base.TYPE.SuperBooster:
                    return superBoosterPool.Get();
                case Base.TYPE.NitroFuel:
                    return nitroFuelPool.Get();
                case Base.TYPE.Butter:
                    return butterPool.Get();
                case Base.TYPE.IceBullet:
                    return iceBulletPool.Get();

            }
            return null;
        }

        /// <summary>
        /// The cast relies on each item's constructor setting Type to its own class. An item whose
        /// Type has no case is silently not returned to any pool.
        /// </summary>
        public void Release(Base data)
        {
            switch (data.Type)
            {
                case Base.TYPE.Booster:
                    boosterPool.Release((BoosterItem)data);
                    break;
                case Base.TYPE.FireWork:
                    fireworkPool.Release((Firework)data);
                    break;
                case Base.TYPE.WaterBomb:
                    waterBombPool.Release((WaterBomb)data);
                    break;
                case Base.TYPE.ElectroPulse:
                    electroPulsePool.Release((ElectroPulse)data);
                    break;
                case Base.TYPE.ShockWave:
                    shockWavePool.Release((ShockWave)data);
                    break;
                case Base.TYPE.Star:
                    starPool.Release((Star)data);
                    break;
                case Base.TYPE.PowerRocket:
                    powerRocketPool.Release((PowerRocket)data);
                    break;
                case Base.TYPE.Shield:
                    shieldPool.Release((Shield)data);
                    break;
                case Base.TYPE.SuperBooster:
                    superBoosterPool.Release((SuperBooster)data);
                    break;
                case Base.TYPE.NitroFuel:
                    nitroFuelPool.Release((NitroFuel)data);
                    break;
                case Base.TYPE.Butter:
                    butterPool.Release((Butter)data);
                    break;
                case Base.TYPE.IceBullet:
                    iceBulletPool.Release((IceBullet)data);
                    break;
            }
        }

        /// <summary>
        /// Only the ShockWave pool is touched. The items are reset from an array snapshot that
        /// ToArray returns.
        /// </summary>
        public void Restart()
        {
            //スタンドアロンで再生中にリスタートしても、シールドの設置場所がずれずに表示される問題対応
            var shockWaveList = shockWavePool.ToArray();
            for (var i = 0; i < shockWaveList.Length; i++)
            {
                shockWaveList[i].Reset();
            }
        }

        /// <summary>
        /// アイテム削除処理
        /// </summary>
        public void ReleaseAll()
        {
            // Each pool is disposed if it exists. The fields are left assigned afterwards.
            if (boosterPool != null)
            {
                boosterPool.Dispose();
            }
            if (fireworkPool != null)
            {
                fireworkPool.Dispose();
            }
            if (waterBombPool != null)
            {
                waterBombPool.Dispose();
            }
            if (electroPulsePool != null)
            {
                electroPulsePool.Dispose();
            }
            if (shockWavePool != null)
            {
                shockWavePool.Dispose();
            }
            if (starPool != null)
            {
                starPool.Dispose();
            }
            if (powerRocketPool != null)
            {
                powerRocketPool.Dispose();
            }
            if (shieldPool != null)
            {
                shieldPool.Dispose();
            }
            if (superBoosterPool != null)
            {
                superBoosterPool.Dispose();
            }
            if (nitroFuelPool != null)
            {
                nitroFuelPool.Dispose();
            }
            if (butterPool != null)
            {
                butterPool.Dispose();
            }
            if( iceBulletPool!=null)
            {
                iceBulletPool.Dispose();
            }
        }

        //----コールバック関数----------
		public void OnDestroy()
		{
			// Delegates to ReleaseAll, so whoever destroys the factory releases every pool.
			ReleaseAll();
		}


    }
}
