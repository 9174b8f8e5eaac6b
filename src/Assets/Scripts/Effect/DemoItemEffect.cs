/*
 * Loads effect prefabs from an asset bundle in the background and hands out instances of them at
 * requested positions. The constructor starts one coroutine per effect. Each callback resets the
 * prefab's shaders, registers a MemoryPoolForGameObject under its EffectType in memoryPools, and
 * unloads the bundle. Play sends UINitroItem to one pre-made instance and every other type to its
 * pool, recording pooled effects so Reset can rewind them. Teardown runs in order: reset active
 * effects, release each pool, clear the dictionary, then destroy the shared parent object.
 */
using UnityEngine;
using System.Collections.Generic;
using Revolt3.Library;

namespace Revolt3.Effect
{
    public class EffectManager
    {
        /// <summary>
        /// Name of the scene object that parents the effect instances; an existing object with this
        /// name is reused rather than duplicated.
        /// </summary>
        private const string strEffectParentObject = "Effects";

        /// <summary>
        /// Shared parent for pooled objects and the UI nitro instance. It is kept across scene
        /// loads and is destroyed only in OnDestroy.
        /// </summary>
        private GameObject effects;
        /// <summary>
        /// One pool per effect type, filled only by the constructor's load callbacks. The item-mode
        /// types have an entry only when the manager was built for ePlayType.Item.
        /// </summary>
        private Dictionary<EffectType, MemoryPoolForGameObject> memoryPools;
        /// <summary>
        /// Effects handed out by PlayManagedEffect since the last Reset, kept so Reset can rewind
        /// them. Duplicates are filtered out when added.
        /// </summary>
        private List<ManagedEffect> activatedEffects = new List<ManagedEffect>();
        /// <summary>
        /// The single non-pooled instance used for EffectType.UINitroItem. It stays null until its
        /// load callback has run.
        /// </summary>
        private ManagedEffect uiNitroItemEffect;

        //차량 상태에 생성하는 이펙트
        public GameObject CarStateEFPrefab;
          

        /// <summary>
        /// Starts all asset loads at once on GameManager's coroutine runner. Callbacks can finish
        /// in any order, so each one touches only its own field or pool entry. Callers must wait
        /// for a type's callback before playing that type, because PlayManagedEffect indexes
        /// memoryPools directly.
        /// </summary>
        public EffectManager(MyData.Data.ePlayType _PlayType)
        {
            // Reusing a parent with the same name keeps repeated construction from stacking
            // several parents in the scene.
            effects = GameObject.Find(strEffectParentObject);
            if (effects == null)
            {
                effects = new GameObject(strEffectParentObject);
                // Keeps the parent alive across scene changes, so instances parented under it
                // aren't destroyed with the scene.
                GameObject.DontDestroyOnLoad(effects);
            }

            //차량 상태에 생성하는 이펙트
            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.EF_CarState,
                (Object _go) =>
                {
                    // The car-state prefab is only stored and never pooled. It stays null until
                    // this callback runs.
                    CarStateEFPrefab = _go as GameObject;
                    // Shaders are reset on the loaded prefab before any copy is made from it, so
                    // every copy starts from the reset prefab.
                    AssetBundles.Utility.ResetShader(CarStateEFPrefab.transform);
                    // The effect bundle is unloaded once this asset has been taken out of it.
                    // Every other callback repeats the same unload.
                    BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                }, typeof(GameObject)));

            // Created before the first pooled load starts. StartCoroutine runs a coroutine up to
            // its first yield at once, so a callback could otherwise find memoryPools still null.
            memoryPools = new Dictionary<EffectType, MemoryPoolForGameObject>();
            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionSpark,
                (Object _go) =>
                {
                    GameObject go = _go as GameObject;
                    AssetBundles.Utility.ResetShader(go.transform);
                    // Every pool is built from its prefab with Constants.EffectCount, the shared
                    // parent, and the same 2 and true arguments. Dictionary.Add throws on a
                    // repeated key, so each EffectType may be registered by one callback only.
                    memoryPools.Add(EffectType.SparkExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                    BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                }, typeof(GameObject)));

            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionNitro,
                (Object _go) =>
                {
                    GameObject go = _go as GameObject;
                    AssetBundles.Utility.ResetShader(go.transform);
                    memoryPools.Add(EffectType.NitroExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                    BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                }, typeof(GameObject)));

            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.EF_Reward_ItemBox_Open,
               (Object _go) =>
               {
                   GameObject go = _go as GameObject;
                   AssetBundles.Utility.ResetShader(go.transform);
                   memoryPools.Add(EffectType.RewardItemBoxOpen, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                   BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
               }, typeof(GameObject)));

            // The types loaded in this branch exist only for ePlayType.Item. In other modes, Play
            // with any of them fails at the dictionary index.
            if (_PlayType == MyData.Data.ePlayType.Item)
            {
                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.FireworkReady,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.FireworkReady, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionFireWork,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.FireworkExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionFireWorkNoneTarget,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.FireWorkExplosionNoneTarget, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionWaterBomb,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.WaterBombExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.WaterPrison,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.WaterPrison, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.FireElectroPulse,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.ElectroPulseFire, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionElectroPulse,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.ElectroPulseExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionIceBullet,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.IceBulletExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionPowerRocket,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.PowerRocketExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionStar,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.StarExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));

                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.ExplosionShield,
                    (Object _go) =>
                    {
                        GameObject go = _go as GameObject;
                        AssetBundles.Utility.ResetShader(go.transform);
                        memoryPools.Add(EffectType.ShieldExplosion, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                        BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                    }, typeof(GameObject)));



                GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.EF_Race_ItemBox_Open,
               (Object _go) =>
               {
                   GameObject go = _go as GameObject;
                   AssetBundles.Utility.ResetShader(go.transform);
                   memoryPools.Add(EffectType.RaceItemBoxOpen, new Library.MemoryPoolForGameObject(go, Constants.EffectCount, effects, 2, true));
                   BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
               }, typeof(GameObject)));
            }              

            GameManager.Instance.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(Constants.ResourcePath.Effect, Constants.ResourcePath.UI_NitroItem,
                (Object _go) =>
                {
                    GameObject go = _go as GameObject;
                    AssetBundles.Utility.ResetShader(go.transform);
                    // Cloned once here and reused by every UINitroItem play, so overlapping plays
                    // share and move the same object.
                    uiNitroItemEffect = GameObject.Instantiate(go).GetComponent<ManagedEffect>();
                    // Deactivating the loaded prefab after cloning doesn't change the clone's own
                    // active state.
                    go.SetActive(false);
                    // Parked under the shared parent until PlayStaticEffect re-parents it.
                    uiNitroItemEffect.transform.parent = effects.transform;
                    BundleMgr.UnloadAssetBundle(Constants.ResourcePath.Effect);
                }, typeof(GameObject)));
        }

        /// <summary>
        /// Dispatches by type. UINitroItem uses the single preloaded instance and needs a parent;
        /// every other type comes from its pool. Returns null when nothing could be played.
        /// </summary>
        public ManagedEffect Play(EffectType type, Vector3 pos, Quaternion rotation, Transform parent=null, Transform _Target=null )
        {
            switch(type)
            {
                case EffectType.UINitroItem:
                    return PlayStaticEffect(type, pos, rotation, parent, _Target);
                default:
                    return PlayManagedEffect(type, pos, rotation, parent, _Target);
            }
        }

        private ManagedEffect PlayStaticEffect(EffectType type, Vector3 pos, Quaternion rotation, Transform parent, Transform _Target)
        {
            // The UI effect is placed in its parent's local space, so without a parent it can't be
            // placed and null is returned.
            if(parent == null)
            {
                return null;
            }

            ManagedEffect effect = null;
            // Only UINitroItem maps to an instance; any other type leaves effect null, and null is
            // returned.
            switch(type)
            {
                case EffectType.UINitroItem:
                    effect = uiNitroItemEffect;
                    break;
            }

            if(effect != null)
            {
                // Re-parenting moves the single instance away from wherever it was last shown. pos
                // and rotation are local to the new parent.
                effect.transform.parent = parent;
                effect.transform.localPosition = pos;
                effect.transform.localRotation = rotation;

                effect.gameObject.SetActive(true);
                // This instance is never added to activatedEffects, so Reset doesn't rewind it.
                effect.Restart(type, _Target);

                return effect;
            }
            else
            {
                return null;
            }
        }

        private ManagedEffect PlayManagedEffect(EffectType type, Vector3 pos, Quaternion rotation, Transform parent, Transform _Target)
        {
						// The indexer throws KeyNotFoundException when this type's pool hasn't
						// loaded or wasn't loaded for the current play type. A null from Get is
						// passed back to the caller as null.
						GameObject prefab = memoryPools [type].Get();
						if (prefab != null) {
								ManagedEffect effect = prefab.GetComponent<ManagedEffect>();
								// Pooled objects without a ManagedEffect get one added, so every
								// object handed out can take an owner and be restarted.
								if (effect == null) {
										effect = prefab.AddComponent<ManagedEffect>();
								}
								// The pool is handed to the effect each time it is taken out.
								effect.SetOwner(memoryPools [type]);
								// With a parent, pos is local to that parent; without one, pos is
								// a world position. Rotation is always set in world space, even
								// when a parent is given. For example, parent at (10,0,0) and pos
								// (1,0,0) puts the effect at world (11,0,0).
								if (parent != null) {
										effect.transform.parent = parent;
										effect.transform.localPosition = pos;
								} else {
										effect.transform.position = pos;
								}
								effect.transform.rotation = rotation;
								// The object is activated only after it has been placed, and
								// Restart runs once it is active.
								prefab.SetActive(true);
								effect.Restart(type, _Target);

								// 이펙트 리셋을 위해 사용되는 이펙트 리스트를 참조하고 있는다.
								if (!activatedEffects.Contains(effect)) {
										activatedEffects.Add(effect);
								}

								return effect;
						} else {
								return null;
						}
        }

        /// <summary>
        /// Resets live effects first, then releases every pool and empties the dictionary. Only the
        /// constructor adds pools, so after this call Play throws for every pooled type.
        /// </summary>
        public void ReleaseAll()
        {
            Reset();
            // The dictionary isn't changed while it is being walked; Clear runs only after the
            // walk ends.
            using (var enumerator = memoryPools.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.Value.ReleaseAll();
                }
            }
            memoryPools.Clear();
        }

        public void Reset()
        {
            // 활성화 된 이펙트 리셋
            for (int i = 0; i < activatedEffects.Count; i++)
            {
                // Calls Reset on every effect handed out since the last clear. The list is then
                // emptied, so a second Reset in a row does nothing.
                activatedEffects[i].Reset();
            }

            activatedEffects.Clear();
        }

        /// <summary>
        /// EffectManager isn't a MonoBehaviour, so Unity never calls this method; its owner must
        /// call it. Pools are released before the shared parent is destroyed, and destroying the
        /// parent also destroys whatever is still parented under it.
        /// </summary>
        public void OnDestroy()
        { 
            ReleaseAll();

            GameObject.Destroy(effects);
        }
    }
}
