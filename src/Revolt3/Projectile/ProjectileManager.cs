/*
 * Pools and hands out race projectiles, all parented under one persistent root object. Firework,
 * water bomb and oil objects come from three GameObject pools built from bundle assets. Shock
 * waves, power rockets, ice bullets and ice zones are cloned from loaded templates and kept in
 * lists, and an instance is reused once it reports it is no longer moving or active. Only oil
 * projectiles are tracked in the active list, which Update sweeps every half second to return
 * expired ones to their pool. Restart finishes every listed instance for a new race, and OnDestroy
 * frees the pools and lists before destroying the root.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Library;
using Revolt3.Race.Item;
using Revolt3.Car;
using Revolt3.Race;
using TYPE = Revolt3.Race.Item.Base.TYPE;

namespace Revolt3.Projectile
{
    public class ProjectileManager
    {
        private const string Path = "Projectiles.dat";
        private const string fireworkPath = "Firework";
        private const string waterBombPath = "WaterBomb";
        private const string butterPath = "Oil";

        /// <summary>
        /// The shock wave, ice bullet and ice zone lists are static, so every ProjectileManager
        /// shares them and their contents outlive any one manager; the power rocket list belongs to
        /// the instance.
        /// </summary>
        private static List<P_ShockWave>	ShockWaveList	    = new List<P_ShockWave>();
		private        List<P_PowerRocket>  PowerRocketList    = new List<P_PowerRocket>();
        private static List<P_IceBullet>    IceBulletList	    = new List<P_IceBullet>();
        private static List<IceZone>        IceZoneList         = new List<IceZone>();

        /// <summary>
        /// Oil projectiles currently taken out of the pool; GetAndRegistProjectile is the only
        /// place that adds to it, and only for TYPE.Butter.
        /// </summary>
        private List<Projectile> activatedProjectiles;
        /// <summary>
        /// Scratch list reused by Update so that expired entries are removed from
        /// activatedProjectiles in a second pass; it is cleared at the end of each sweep.
        /// </summary>
        private List<Projectile> removeList;
        private GameObject projectiles;

        private GameObject waterBombOriginal;
        private GameObject butterOriginal;
        private GameObject fireworkOriginal;


        MemoryPoolForGameObject fireworkPool;
        MemoryPoolForGameObject waterBombPool;
        MemoryPoolForGameObject butterPool;
        bool isUpdate;
        
        /// <summary>
        /// Time.time at or after which Update next sweeps; the constructor sets it to the
        /// construction time, so the first call sweeps at once.
        /// </summary>
        float updateTime;

        private P_ShockWave     originalShockWave;
        private P_PowerRocket   originalPowerRocket;
        private P_IceBullet     originalIceBullet;
        /// <summary>
        /// Static, so each new manager overwrites the template that every instance clones from.
        /// </summary>
        private static IceZone  originalIceZone;

        public ProjectileManager()
        {
            // Reuses an existing root with this name if one is found; only a root created here is
            // marked DontDestroyOnLoad.
            projectiles = GameObject.Find(Constants.StrProejctileParentObject);
            if(projectiles == null)
            {
                projectiles = new GameObject(Constants.StrProejctileParentObject);
                Object.DontDestroyOnLoad(projectiles);
            }

            activatedProjectiles = new List<Projectile>();
            removeList = new List<Projectile>();

            fireworkOriginal = BundleMgr.Ins.LoadAsset(Path, "Firework", null) as GameObject;
            waterBombOriginal = BundleMgr.Ins.LoadAsset(Path, "WaterBomb", null) as GameObject;
            butterOriginal = BundleMgr.Ins.LoadAsset(Path, "Oil", null) as GameObject;
            // Each pooled type gets its own pool, parented under the root and sized by
            // Constants.EffectCount.
            fireworkPool = new MemoryPoolForGameObject(fireworkOriginal, Constants.EffectCount, projectiles, 2, true);
            waterBombPool = new MemoryPoolForGameObject(waterBombOriginal, Constants.EffectCount, projectiles, 2, true);
            butterPool = new MemoryPoolForGameObject(butterOriginal, Constants.EffectCount, projectiles, 2, true);
      
            var go = BundleMgr.Ins.LoadAsset(Path, "ShockWave", null) as GameObject;
            // If the loaded template lacks the script, the script is added to the template, so
            // Instantiate in the Get methods returns a clone that carries the component.
            originalShockWave = go.GetComponent<P_ShockWave>();
            if(originalShockWave == null)
            {
                originalShockWave = go.AddComponent<P_ShockWave>();
            }

            go = BundleMgr.Ins.LoadAsset(Path, "PowerRocket", null) as GameObject;
            originalPowerRocket = go.GetComponent<P_PowerRocket>();
            if (originalPowerRocket == null)
            {
                originalPowerRocket = go.AddComponent<P_PowerRocket>();
            }

            go = BundleMgr.Ins.LoadAsset(Path, "IceBullet", null) as GameObject;
            originalIceBullet = go.GetComponent<P_IceBullet>();
            if (originalIceBullet == null)
            {
                originalIceBullet = go.AddComponent<P_IceBullet>();
            }

            go = BundleMgr.Ins.LoadAsset(Path, "IceZone", null) as GameObject;
            originalIceZone = go.GetComponent<IceZone>();
            if (originalIceZone == null)
            {
                originalIceZone = go.AddComponent<IceZone>();
            }

            // The field initializers already create these lists; these checks re-create any list
            // that is null.
            if(ShockWaveList == null)
            {
                ShockWaveList = new List<P_ShockWave>();
            }

            if(PowerRocketList == null)
            {
                PowerRocketList = new List<P_PowerRocket>();
            }

            if(IceBulletList == null)
            {
                IceBulletList = new List<P_IceBullet>();
            }

            if(IceZoneList == null)
            {
                IceZoneList = new List<IceZone>();
            }

			isUpdate = true;
            updateTime = Time.time;
        }

        /// <summary>
        /// Is not deleted from the empty body active in the list, It is operated periodically at a specific time so that the body may be living has been removed.
        /// </summary>
        public void Update()
        {
            if (!isUpdate)
            {
                return;
            }

            // Sweeps at most every 0.5 seconds: after a sweep at Time.time 10.2 the next one waits
            // until 10.7, and calls in between return here.
            if (updateTime > Time.time)
            {
                return;
            }
            updateTime = Time.time + 0.5f;

            for (int i = 0; i < activatedProjectiles.Count; ++i)
            {
				// An oil projectile that is no longer active goes back to its pool and is queued
				// for removal from the active list.
				if (!activatedProjectiles[i].IsActived)
				{
					removeList.Add(activatedProjectiles[i]);
					Release(activatedProjectiles[i]);
				}
            }

            int count = removeList.Count;
            for (int i = 0; i < count; ++i)
            {
                activatedProjectiles.Remove(removeList[i]);
            }

            removeList.Clear();
        }
        
        /// <summary>
        /// Returns the memory pool for each projectile.
        /// </summary>
        /// <param name="type"> projectile type </param>
        /// <returns> The memory pool of the type, or null. </returns>
        private MemoryPoolForGameObject GetMemoryPool(TYPE type)
        {
            // Only firework, water bomb and oil are pooled; every other type yields null.
            switch(type)
            {
                case TYPE.FireWork: return fireworkPool;
                case TYPE.WaterBomb: return waterBombPool;
                case TYPE.Butter: return butterPool;
            }
            
            return null;
        }
        
        /// <summary>
        /// Ceuates the inactive state and returns it to the memory pool.
        /// </summary>
        /// <param name="projectile"> Projectile objects </param>
        public void Release(Projectile projectile)
        {
            // Stops and sleeps the rigidbody so a pooled object holds no leftover motion;
            // GetAndRegistProjectile zeroes the velocity again and wakes it.
            projectile.attachedRigidbody.velocity = Vector3.zero;
            projectile.attachedRigidbody.Sleep();
            MemoryPoolForGameObject pool = GetMemoryPool(projectile.ItemType);
            pool.Release(projectile.gameObject);
            // Oil is the only type kept in activatedProjectiles, so only oil needs removing here.
            if (projectile.ItemType == TYPE.Butter)
            {
                activatedProjectiles.Remove(projectile);
            }
        }

        /// <summary> Returns a recycled object if it exists and a newly created object otherwise. </summary>
        public Projectile  Get(TYPE type)
        {
            // The result is null when the type has no pool, the pool yields nothing, or the object
            // has no Projectile component.
            return GetAndRegistProjectile(type);
        }

        /// <summary> Returns a recycled object if it exists and a newly created object otherwise. </summary>
        public P_ShockWave GetShockWave()
		{
            P_ShockWave shockWave = null;
			// Takes the first shock wave whose IsMove is false, scanning in the order the
			// instances were created.
			for (int i = 0; i < ShockWaveList.Count; ++i)
			{
				if (!ShockWaveList[i].IsMove)
				{
                    shockWave = ShockWaveList[i];
					break;
				}
			}

            // With none idle, clones the template under the projectile root and appends it, so the
            // list only grows until ReleaseAll clears it.
            if (shockWave == null)
            {
                shockWave = GameObject.Instantiate(originalShockWave) as P_ShockWave;
                shockWave.transform.parent = projectiles.transform;
                ShockWaveList.Add(shockWave);
            }

            return shockWave;
        }

        /// <summary> Returns a recycled object if it exists and a newly created object otherwise. </summary>
        public P_PowerRocket GetPowerRocket()
        {
            P_PowerRocket powerRocket = null;
            // Same reuse rule as GetShockWave, but checked against this manager's own power rocket
            // list.
            for (int i = 0; i < PowerRocketList.Count; ++i)
            {
                if ( ! PowerRocketList[i].IsMove )
                {
                    powerRocket = PowerRocketList[i];
                    break;
                }
            }

            if (powerRocket == null)
            {
                powerRocket = GameObject.Instantiate(originalPowerRocket) as P_PowerRocket;
                powerRocket.transform.parent = projectiles.transform;
                PowerRocketList.Add(powerRocket);
            }

            return powerRocket;
        }

        /// <summary> Returns a recycled object if it exists and a newly created object otherwise. </summary>
        public P_IceBullet GetIceBullet()
        {
            P_IceBullet iceBullet = null;
            for (int i = 0; i < IceBulletList.Count; ++i)
            {
                if (!IceBulletList[i].IsMove)
                {
                    iceBullet = IceBulletList[i];
                    break;
                }
            }

            if (iceBullet == null)
            {
                iceBullet = GameObject.Instantiate(originalIceBullet) as P_IceBullet;
                iceBullet.transform.parent = projectiles.transform;
                IceBulletList.Add(iceBullet);
            }

            return iceBullet;
        }

        /// <summary> Returns a recycled object if it exists and a newly created object otherwise. </summary>
        public IceZone GetIceZone()
        {
            IceZone iceZone = null;
            for (int i = 0; i < IceZoneList.Count; ++i)
            {
                // Ice zones are reused by IsActived rather than by IsMove.
                if (!IceZoneList[i].IsActived)
                {
                    iceZone = IceZoneList[i];
                    break;
                }
            }

            if (iceZone == null)
            {
                iceZone = GameObject.Instantiate(originalIceZone) as IceZone;
                iceZone.transform.parent = projectiles.transform;
                IceZoneList.Add(iceZone);
            }

            return iceZone;
        }

        /// <summary>
        /// Get a Projectile object corresponding to each item type.
        /// Bring up or created and added to the list if it is a butter.
        /// </summary>
        /// <param name="type"> item type </param>
        /// <returns> projectile </returns>
        private Projectile GetAndRegistProjectile(TYPE type)
        {
            Projectile projectile = null;
            MemoryPoolForGameObject pool = GetMemoryPool(type);
            GameObject go = pool.Get();
            if (go != null)
            {
                projectile = go.GetComponent<Projectile>();
                if (projectile != null)
                {
                    // Zeroes the velocity and wakes the rigidbody that Release put to sleep; only
                    // oil is registered for the timed sweep in Update.
                    projectile.attachedRigidbody.velocity = Vector3.zero;
                    projectile.attachedRigidbody.WakeUp();
                    if (type == TYPE.Butter)
                    {
                        activatedProjectiles.Add(projectile);
                    }
                }
            }

            return projectile;
        }

        public void Restart()
        {
            // Destroys the GameObjects of tracked oil projectiles outright rather than returning
            // them to the pool, then empties the list.
            int count = activatedProjectiles.Count;
            for (int i = 0; i < count; ++i)
            {
                if (activatedProjectiles[i] != null)
                {
                    Object.Destroy(activatedProjectiles[i].gameObject);
                }
            }
            activatedProjectiles.Clear();

            // Each cloned shock wave, rocket, ice bullet and ice zone gets Finish but stays in its
            // list, so the Get methods can reuse it.
            count = ShockWaveList.Count;
            for (int i = 0; i < count; ++i)
            {
                ShockWaveList[i].Finish();
            }

            count = PowerRocketList.Count;
            for (int i = 0; i < count; ++i)
            {
                PowerRocketList[i].Finish();
            }

            count = IceBulletList.Count;
            for (int i = 0; i < count; ++i)
            {
                IceBulletList[i].Finish();
            }

            count = IceZoneList.Count;
            for (int i = 0; i < count; ++i)
            {
                IceZoneList[i].Finish();
            }
        }

        /// <summary>
        /// This method is called within the class. To release the referenced resources when the scene ends, it is invoked in OnDetroy().
        /// </summary>
        public void ReleaseAll()
        {
            // Each pool is released only if it was created.
            if (fireworkPool != null)
            {
                fireworkPool.ReleaseAll();
            }
            if (waterBombPool != null)
            {
                waterBombPool.ReleaseAll();
            }
            if (butterPool != null)
            {
                butterPool.ReleaseAll();
            }

            if (activatedProjectiles != null)
            {
                activatedProjectiles.Clear();
            }

            // Destroys the script component on each instance, then empties the list; because three
            // of these lists are static, this empties them for every manager.
            if (ShockWaveList != null)
            {
                int count = ShockWaveList.Count;
                for (int i = 0; i < count; ++i)
                {
                    Object.Destroy(ShockWaveList[i]);
                }
                ShockWaveList.Clear();
            }

            if (PowerRocketList != null)
            {
                int count = PowerRocketList.Count;
                for (int i = 0; i < count; ++i)
                {
                    Object.Destroy(PowerRocketList[i]);
                }
                PowerRocketList.Clear();
            }

            if (IceBulletList != null)
            {
                int count = IceBulletList.Count;
                for (int i = 0; i < count; ++i)
                {
                    Object.Destroy(IceBulletList[i]);
                }
                IceBulletList.Clear();
            }

            if (IceZoneList != null)
            {
                int count = IceZoneList.Count;
                for (int i = 0; i < count; ++i)
                {
                    Object.Destroy(IceZoneList[i]);
                }
                IceZoneList.Clear();
            }
        }

        /// <summary>
        /// Is released when the scene is finished.
        /// </summary>
        public void OnDestroy()
        {
            // Frees the pools and lists first, then destroys the root and, with it, every
            // projectile parented under it.
            ReleaseAll();
            Object.Destroy(projectiles);
        }
    }
}
