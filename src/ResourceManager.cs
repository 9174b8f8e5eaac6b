/*
 * Loads the game's assets and keeps some of them for reuse. Assets in the Resources folder are
 * cached in a dictionary keyed by path. Map, car, texture, material and sound assets come from
 * Revolt3.BundleMgr, and their bundle is unloaded right after each load. Most loaders build a path
 * into the shared tmpPath_ field, fetch the asset, log a warning and return null on failure, and
 * otherwise instantiate the asset or cast it to the wanted type. Spline markers are pooled in
 * queues, and car frames, operation modes and controls are pooled in lists that are matched by
 * name and capped at carListMax_ each. Awake sets the static instance and the transform that
 * released car parts are parented to, so Instance is null until it has run.
 */
#define NO_DEBUG

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UISystem;
using MyData.Data;

public class ResourceManager : MonoBehaviour
{
    // ===============================================================
    // delegate宣言

    public delegate void DelegateTexture(Texture _go);
    /// <summary>
    /// Callback types that appear as optional finish parameters on LoadLimitIcon, LoadMaterial and
    /// LoadBGM; those methods return their result directly.
    /// </summary>
    public delegate void DelegateProceduralMaterial(ProceduralMaterial _go);
    public delegate void DelegateAudioClip(AudioClip _go);

    // ===============================================================

    Transform trans_;

    /// <summary>
    /// Holds assets loaded through Resources, keyed by the exact path string. LoadRes and
    /// LoadResAsync fill it, GetRes only reads it, and UnLoadRes empties it. Bundle-loaded assets
    /// never go in here.
    /// </summary>
    Dictionary<string, UnityEngine.Object> m_ResDic = new Dictionary<string, UnityEngine.Object>();

    /// <summary>
    /// Scratch path shared by almost every loader; each call overwrites it, so its value only means
    /// something during the method that just set it.
    /// </summary>
    string tmpPath_ = string.Empty;

    /// <summary>
    /// Pools of deactivated spline markers waiting to be handed out again. They are unbounded:
    /// every release adds one and nothing here destroys them.
    /// </summary>
    Queue<SplinePointByCursor> splinePointByCursorQue_ = new Queue<SplinePointByCursor>();
    Queue<SplineCarPoint> splineCarPointQue_ = new Queue<SplineCarPoint>();

    /// <summary>
    /// オブジェクトの破棄によって消滅するキャッシュの最大数
    /// </summary>
	int carListMax_ = 8;

    // 1枠内のCarのリスト
    readonly List<GameObject> carFrameList_ = new List<GameObject>();

    /// <summary>
    /// Released car operation-mode objects kept inactive under this manager. Lookup is by
    /// GameObject name, and the list is capped at carListMax_ entries, with the oldest entry
    /// destroyed first.
    /// </summary>
    readonly List<GameObject> carOperationList_ = new List<GameObject>();

    /// <summary>
    /// Released car control objects, kept and capped exactly like carOperationList_. The only
    /// difference is that GetCarControl activates objects after lookup.
    /// </summary>
    readonly List<GameObject> carControlList_ = new List<GameObject>();


    /// <summary>
    /// Static handle set in Awake; if several ResourceManager components awake, the last one wins.
    /// </summary>
    static ResourceManager instance_ = null;
    public static ResourceManager Instance
    {
        get { return instance_; }
    }

    void Awake()
    {
        // Assigns the singleton before anything else, because every caller reaches the loaders
        // through Instance.
        instance_ = this;
        // Caches the transform once; ReleaseCarFrame, ReleaseCarOperation and ReleaseCarControl
        // parent pooled objects to it.
        trans_ = transform;
        // Starts with an empty Resources cache, so nothing from an earlier component survives.
        m_ResDic.Clear();
    }

    // ===============================================================

    public UnityEngine.Object LoadRes(string Path)
    {
        // Returns the cached object when the path was loaded before. Otherwise it calls
        // Resources.Load and caches only a non-null result, so a missing path is looked up again
        // on every call and returns null each time.
        UnityEngine.Object _Res = null;
        if (m_ResDic.ContainsKey(Path))
        {
            _Res = m_ResDic[Path];
        }
        else
        {
            _Res = Resources.Load(Path);
            if (_Res != null)
            {
                m_ResDic.Add(Path, _Res);
            }
        }

        return _Res;
    }

    /// <summary>
    /// Coroutine that loads a Resources asset without blocking. It returns nothing to the caller,
    /// so callers read the asset with GetRes or LoadRes after it finishes. A path already in the
    /// cache skips the load and completes after one frame.
    /// </summary>
    public IEnumerator LoadResAsync(string Path)
    {
        if (!m_ResDic.ContainsKey(Path))
        {
            ResourceRequest Req = Resources.LoadAsync(Path);
            // Polls the request once per fixed-update step until Unity reports it done.
            while (!Req.isDone)
                yield return new WaitForFixedUpdate();

            // Stores whatever the request produced under the path, keyed the same way LoadRes keys
            // it.
            m_ResDic.Add(Path, Req.asset);
        }

        yield return null;
    }

    public void UnLoadRes()
    {
        // Clearing the dictionary first drops this class's references. UnloadUnusedAssets can then
        // free cached assets that nothing else in the scene still uses.
        m_ResDic.Clear();
        Resources.UnloadUnusedAssets();
    }

    public UnityEngine.Object GetRes(string Path)
    {
        // Lookup only: unlike LoadRes it never calls Resources.Load, so it returns null for any
        // path not yet loaded.
        if (m_ResDic.ContainsKey(Path))
        {
            return m_ResDic[Path];
        }

        return null;
    }

    // ===============================================================

    public MainUIBase LoadMainUI(eMainUI _ui)
    {
        // For example, a screen enum value named Title gives "UI/MainUI/Title". The prefab is
        // cached through LoadRes, and each call instantiates a new copy.
        tmpPath_ = Values.MakeString("UI/MainUI/", _ui.ToString());
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadMainUI :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        // Returns null if the instantiated prefab has no MainUIBase component.
        return go.GetComponent<MainUIBase>();
    }

    // ===============================================================

    public Transform LoadSubUIRoot()
    {
        // A fixed path, so every call instantiates a new root from the same cached prefab.
        tmpPath_ = "UI/SubUIRoot";
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadSubUIRoot :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        return go.transform;
    }

    public SubUIBase LoadSubUI(eSubUI _ui)
    {
        // Same pattern as LoadMainUI, but under "UI/SubUI/", returning the instance's SubUIBase.
        tmpPath_ = Values.MakeString("UI/SubUI/", _ui.ToString());
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadSubUI :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        return go.GetComponent<SubUIBase>();
    }

    // ===============================================================

    public MegaShape LoadMapPath(string _pathName, eDirectionType _direction = eDirectionType.Normal)
    {
        // Bundle path is "Map/Path/" plus the name and the direction enum's name. For example,
        // "Course1" with Normal gives "Map/Path/Course1_Normal".
        tmpPath_ = Values.MakeString("Map/Path/", _pathName, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadMapPath :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        // The instance is placed at the Values zero position and rotation, so the path sits in
        // world space as it was authored.
        go.transform.position = Values.vector3Zero_;
        go.transform.rotation = Values.rotateZero_;
        // The bundle is unloaded right after instantiation, so the next call for the same path
        // loads it again.
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        // Searches the instance's children as well, and returns null if no MegaShape is found.
        return go.GetComponentInChildren<MegaShape>();
    }

    public MegaShapeArc LoadMapCamPath(string _pathName, eDirectionType _direction = eDirectionType.Normal, int iCarCount = 0)
    {
        // A car count of zero selects only the path without a count. Any other value tries a path
        // that includes the count first and then falls back to the path without it.
        if (iCarCount.Equals(0))
        {
            // 旧路線のみ
            tmpPath_ = Values.MakeString("Map/CamScene/CamScene_", _pathName, "_", _direction.ToString());
        }
        else
        {
            // 新路線
            tmpPath_ = Values.MakeString("Map/CamScene/CamScene_", _pathName, "_", iCarCount.ToString(), "_", _direction.ToString());
        }

        // For example, "Course1", Normal and 4 try "Map/CamScene/CamScene_Course1_4_Normal" first;
        // if that fails, "Map/CamScene/CamScene_Course1_Normal" is tried.
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            if (!iCarCount.Equals(0))
            {
                // 旧路線
                tmpPath_ = Values.MakeString("Map/CamScene/CamScene_", _pathName, "_", _direction.ToString());
                // tmpPath_ now holds the fallback path, so the unload below targets the bundle
                // that was actually loaded.
                temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
                if (temp == null)
                {
                    Debug.LogWarning("LoadMapCamPath :: Load Failed!!! :: " + tmpPath_);
                    return null;
                }
            }
            else
            {
                // With a car count of zero there is no fallback, so the first failure is final.
                Debug.LogWarning("LoadMapCamPath :: Load Failed!!! :: " + tmpPath_);
                return null;
            }
        }

        GameObject go = Instantiate(temp) as GameObject;
        go.transform.position = Values.vector3Zero_;
        go.transform.rotation = Values.rotateZero_;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go.GetComponentInChildren<MegaShapeArc>();
    }

    public GameObject LoadMapObjct(string _pathName)
    {
        // Resources-based, not bundle-based, so the prefab stays cached in m_ResDic until
        // UnLoadRes is called.
        tmpPath_ = Values.MakeString("Map/Objct/", _pathName);
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadMapObjct :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        return go;
    }

    /// <summary>
    /// ゲームスタートライン生成
    /// </summary>
    /// <param name="_pathName"></param>
    /// <param name="_direction"></param>
    /// <returns></returns>
    public StartLine LoadStartLine(string _pathName, eDirectionType _direction = eDirectionType.Normal)
    {
        // Builds "Map/StartLine/StartLine_" plus the name and direction, then zeroes the
        // instance's position and rotation and unloads the bundle, the same way LoadMapPath does.
        tmpPath_ = Values.MakeString("Map/StartLine/StartLine_", _pathName, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadMapPath :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        go.transform.position = Values.vector3Zero_;
        go.transform.rotation = Values.rotateZero_;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);

        // Returns null if no StartLine component exists on the instance or its children.
        return go.GetComponentInChildren<StartLine>();
    }

    public SplinePointByCursor GetSplinePointByCursor()
    {
        // An empty pool makes a fresh instance from the cached prefab. Otherwise the oldest
        // released marker is reused and reactivated.
        if (splinePointByCursorQue_.Count.Equals(0))
        {
            // Can return null when the prefab is missing, and callers receive that null directly.
            return LoadSplinePoint();
        }
        else
        {
            var _obj = splinePointByCursorQue_.Dequeue();
            _obj.gameObject.SetActive(true);
            return _obj;
        }
    }

    SplinePointByCursor LoadSplinePoint()
    {
        // The path is fixed, so after the first call the prefab comes from the LoadRes cache and
        // only Instantiate runs.
        tmpPath_ = Values.MakeString("Map/SplinePoint");
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadSplinePoint :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;

        return go.GetComponent<SplinePointByCursor>();
    }

    public void ReleaseSplinePointByCursor(SplinePointByCursor _obj)
    {
        // The marker's own Release runs before it is queued and deactivated. The queue does not
        // check for duplicates, so each marker should be released once per Get.
        _obj.Release();
        splinePointByCursorQue_.Enqueue(_obj);
        _obj.gameObject.SetActive(false);
    }

    public SplineCarPoint GetSplineCarPoint()
    {
        // Same queue pooling as GetSplinePointByCursor, using the SplineCarPoint prefab and pool.
        if (splineCarPointQue_.Count.Equals(0))
        {
            return LoadSplineCarPoint();
        }
        else
        {
            var _obj = splineCarPointQue_.Dequeue();
            _obj.gameObject.SetActive(true);
            return _obj;
        }
    }

    SplineCarPoint LoadSplineCarPoint()
    {
        // A fixed Resources path, cached after the first load like LoadSplinePoint's.
        tmpPath_ = Values.MakeString("Map/SplineCarPoint");
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadSplineCarPoint :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;

        return go.GetComponent<SplineCarPoint>();
    }

    public void ReleaseSplineCarPoint(SplineCarPoint _obj)
    {
        // Same order as ReleaseSplinePointByCursor: Release, then enqueue, then deactivate.
        _obj.Release();
        splineCarPointQue_.Enqueue(_obj);
        _obj.gameObject.SetActive(false);
    }

    public GameObject LoadMapObj(string _name)
    {
        // For example, "Tree" gives "Map/Object/Obj_Tree". The prefab is loaded from Resources and
        // cached, unlike the bundle-based map loaders below it.
        tmpPath_ = Values.MakeString("Map/Object/Obj_", _name);
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadMapObj :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        return go;
    }

    public GameObject LoadTrackSign(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // The sign, drift, nitro, perfect-race, item, reward-item, action and jump loaders below
        // all work the same way. Each builds "Map/<kind>/<prefix>_" plus the name and direction,
        // loads from a bundle, instantiates, unloads the bundle and returns the raw GameObject
        // without moving it.
        tmpPath_ = Values.MakeString("Map/Sign/Sign_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadTrackSign :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadDriftPoint(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // For example, "Course1" with Normal gives "Map/Drift/Drift_Course1_Normal".
        tmpPath_ = Values.MakeString("Map/Drift/Drift_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadDriftPoint :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadNitroArea(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // Loads "Map/Nitro/Nitro_" plus the name and direction.
        tmpPath_ = Values.MakeString("Map/Nitro/Nitro_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadNitroArea :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadPerfectRaceArea(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // The prefix here is "PR_" inside the "Map/PerfectRace/" folder.
        tmpPath_ = Values.MakeString("Map/PerfectRace/PR_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadPerfectRaceArea :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadItemObj(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // Loads "Map/Item/Item_" plus the name and direction.
        tmpPath_ = Values.MakeString("Map/Item/Item_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadItemObj :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadRewardItemObj(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // Loads "Map/RewardItem/RewardItem_" plus the name and direction.
        tmpPath_ = Values.MakeString("Map/RewardItem/RewardItem_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadRewardItemObj :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadActionArea(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // Loads "Map/Action/Action_" plus the name and direction.
        tmpPath_ = Values.MakeString("Map/Action/Action_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadActionArea :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public GameObject LoadJumpArea(string _name, eDirectionType _direction = eDirectionType.Normal)
    {
        // Loads "Map/Jump/Jump_" plus the name and direction.
        tmpPath_ = Values.MakeString("Map/Jump/Jump_", _name, "_", _direction.ToString());
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, null);
        if (temp == null)
        {
            Debug.LogWarning("LoadJumpArea :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        GameObject go = Instantiate(temp) as GameObject;
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return go;
    }

    public Texture LoadMinimapTexture(string _name)
    {
        tmpPath_ = Values.MakeString("UI/Minimap/minimap_", _name);
        // Asks the bundle manager for a Texture type. The asset is returned directly rather than
        // instantiated, and the bundle is unloaded before returning.
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, typeof(Texture));
        if (temp == null)
        {
            Debug.LogWarning("LoadMinimapTexture :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return temp as Texture;
    }

    public GameObject LoadLobbyObject()
    {
        // A single fixed path; each call loads the bundle, unloads it, and instantiates one new
        // lobby object.
        tmpPath_ = Values.MakeString("Prefab/UI 3D Main Car");
        var temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadLight :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        // Here the bundle is unloaded before Instantiate, the reverse of the order used by the map
        // loaders.
        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return Instantiate(temp) as GameObject;
    }

    public GameObject LoadLight(eLightType _type)
    {
        // A light enum value such as Main would give "Light/Main". Resources-cached; a new
        // instance is made on each call.
        tmpPath_ = Values.MakeString("Light/", _type.ToString());
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadLight :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        return Instantiate(temp) as GameObject;
    }

    public GameObject LoadCamera(eCameraType _type)
    {
        // Same as LoadLight, under "Camera/".
        tmpPath_ = Values.MakeString("Camera/", _type.ToString());
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadCamera :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        return Instantiate(temp) as GameObject;
    }



    /// <summary>
    /// 車のボディを取得
    /// （複数のCarControllerが存在してしまうので、1回読み込んだらキャッシュせず都度破棄しています）
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public GameObject GetCarBody(string _name)
    {
        // Car bodies are not pooled: each call loads the bundle, unloads it, and instantiates a
        // fresh copy.
        GameObject _obj = null;

        tmpPath_ = Values.MakeString("Car/Body/", _name);
        var _temp = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_);
        if (_temp == null)
        {
            Debug.LogWarning("LoadCar :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        _obj = Instantiate(_temp) as GameObject;

        if (_obj != null)
        {
            // The GameObject is renamed to the requested name, dropping the "(Clone)" suffix
            // Instantiate adds.
            _obj.name = _name;
        }

        return _obj;
    }

    /// <summary>
    /// 車のボディを取得（非同期）
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public IEnumerator LoadCarBodyAsync(string _name, DelegateCallback<GameObject> _callback)
    {
        tmpPath_ = Values.MakeString("Car/Body/", _name);
        // Copies the path into a local because the callback runs after later yields, when any
        // other loader may already have overwritten tmpPath_.
        var _path = tmpPath_;

        // Waits for the bundle manager's coroutine to finish. On failure only a warning is logged
        // and _callback is never called. Unlike GetCarBody, this version does not rename the
        // instance.
        yield return StartCoroutine(Revolt3.BundleMgr.Ins.LoadAssetAsync(_path, (request) =>
        {
            var _temp = request.GetAsset<UnityEngine.Object>();
            if (_temp == null)
            {
                Debug.LogWarning("LoadCar :: Load Failed!!! :: " + _path);
                return;
            }

            Revolt3.BundleMgr.UnloadAssetBundle(_path, true);
            _callback(Instantiate(_temp) as GameObject);
        }));
    }


    /// <summary>
    /// A null car is ignored.
    /// </summary>
    public void ReleaseCarBody(GameObject _car)
    {
        if (_car == null)
        {
            return;
        }

        var _car_controller = _car.GetComponent<Revolt3.Car.CarController>();
        if (_car_controller != null)
        {
            // Lets the car's CarController release its own state before the object goes away; cars
            // without one are destroyed directly.
            _car_controller.Release();
        }

        // Destroy is deferred until the end of the frame, unlike the DestroyImmediate used when
        // the part pools overflow.
        UnityEngine.Object.Destroy(_car);
    }

    /// <summary>
    /// 車のフレームを取得
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public GameObject GetCarFrame(string _name)
    {
        GameObject _obj = null;

        // 前に開放した分のキャッシュがあればそちらを優先する(優先しないと、その都度デフォルトCarの初期化処理が走りメモリ負荷最高)
        for (int i = 0; i < carFrameList_.Count; i++)
        {
            if (carFrameList_[i].name == _name)
            {
                _obj = carFrameList_[i];
                break;
            }
        }

        if (_obj != null)
        {
            // Removing the frame from the pool hands it to the caller; it only comes back through
            // ReleaseCarFrame.
            carFrameList_.Remove(_obj);
            _obj.SetActive(true);
        }
        else
        {
            // 読み込み
            var _temp = Revolt3.BundleMgr.Ins.LoadAsset(_name);
            if (_temp == null)
            {
                Debug.LogWarning("LoadCarFrame :: Load Failed!!! :: " + _name);
                return null;
            }
            Revolt3.BundleMgr.UnloadAssetBundle(_name, true);
            _obj = Instantiate(_temp) as GameObject;
            // The name is set so that this frame matches the lookup above once it has been
            // released.
            _obj.name = _name;
        }

        return _obj;
    }

    /// <summary>
    /// 車のフレームの解放
    /// </summary>
    /// <param name="_obj"></param>
    public void ReleaseCarFrame(GameObject _obj)
    {
        // The caller gives up the object. It is parented under this manager and hidden until a
        // GetCarFrame with the same name takes it back.
        carFrameList_.Add(_obj);
        _obj.transform.parent = trans_;
        _obj.SetActive(false);

        // 指定数を越えたら破棄する
        if (carFrameList_.Count > carListMax_)
        {
            var _target = carFrameList_[0];
            carFrameList_.Remove(_target);
            DestroyImmediate(_target);
        }
    }

    /// <summary>
    /// 車の操作モードを取得
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public GameObject GetCarOperation(string _name)
    {
        GameObject _obj = null;

        // 前に開放した分のキャッシュがあればそちらを優先する(優先しないと、その都度デフォルトCarの初期化処理が走りメモリ負荷最高)
        for (int i = 0; i < carOperationList_.Count; i++)
        {
            if (carOperationList_[i].name == _name)
            {
                _obj = carOperationList_[i];
                break;
            }
        }

        if (_obj != null)
        {
            carOperationList_.Remove(_obj);
            _obj.SetActive(true);
        }
        else
        {
            // 読み込み
            var _temp = Revolt3.BundleMgr.Ins.LoadAsset(_name);
            if (_temp == null)
            {
                Debug.LogWarning("LoadCarOperation :: Load Failed!!! :: " + _name);
                return null;
            }
            Revolt3.BundleMgr.UnloadAssetBundle(_name, true);
            _obj = Instantiate(_temp) as GameObject;
            if (_obj == null)
            {
                return null;
            }
            _obj.name = _name;
        }

        return _obj;
    }

    /// <summary>
    /// 車の操作モードの解放
    /// </summary>
    /// <param name="_obj"></param>
    public void ReleaseCarOperation(GameObject _obj)
    {
        // Same release-and-cap steps as ReleaseCarFrame, applied to the operation-mode pool.
        carOperationList_.Add(_obj);
        _obj.transform.parent = trans_;
        _obj.SetActive(false);

        // 指定数を越えたら破棄する
        if (carOperationList_.Count > carListMax_)
        {
            var _target = carOperationList_[0];
            carOperationList_.Remove(_target);
            DestroyImmediate(_target);
        }
    }

    /// <summary>
    /// 車の操作部を取得
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public GameObject GetCarControl(string _name)
    {
        GameObject _obj = null;

        // 前に開放した分のキャッシュがあればそちらを優先する(優先しないと、その都度デフォルトCarの初期化処理が走りメモリ負荷最高)
        for (int i = 0; i < carControlList_.Count; i++)
        {
            if (carControlList_[i].name == _name)
            {
                _obj = carControlList_[i];
                break;
            }
        }

        if (_obj != null)
        {
            carControlList_.Remove(_obj);
        }
        else
        {
            // 読み込み
            var _temp = Revolt3.BundleMgr.Ins.LoadAsset(_name);
            if (_temp == null)
            {
                Debug.LogWarning("LoadCarControl :: Load Failed!!! :: " + _name);
                return null;
            }
            Revolt3.BundleMgr.UnloadAssetBundle(_name, true);
            _obj = Instantiate(_temp) as GameObject;
            if (_obj == null)
            {
                return null;
            }
            _obj.name = _name;
        }

        // Unlike the other two Get methods, activation happens after both branches, so a newly
        // loaded control is also set active.
        _obj.SetActive(true);
        return _obj;
    }

    /// <summary>
    /// 車の操作部の解放
    /// </summary>
    /// <param name="_obj"></param>
    public void ReleaseCarControl(GameObject _obj)
    {
        // Same release-and-cap steps as ReleaseCarFrame, applied to the control pool.
        carControlList_.Add(_obj);
        _obj.transform.parent = trans_;
        _obj.SetActive(false);

        // 指定数を越えたら破棄する
        if (carControlList_.Count > carListMax_)
        {
            var _target = carControlList_[0];
            carControlList_.Remove(_target);
            DestroyImmediate(_target);
        }
    }

    /// <summary>
    /// 車選択フレーム内の下に表示する上限アイコン
    /// </summary>
    /// <param name="_name"></param>
    /// <param name="finish"></param>
    /// <returns></returns>
	public Texture LoadLimitIcon(string _name, DelegateTexture finish = null)
    {
        // Loads "Car/LimitIcon/" plus the name as a Texture, returns it without instantiating, and
        // unloads the bundle.
        tmpPath_ = Values.MakeString("Car/LimitIcon/", _name);
        var _obj = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, typeof(Texture));
        if (_obj == null)
        {
            Debug.LogWarning("LoadLimitIcon :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);
        return _obj as Texture;
    }

    public Texture LoadLimitStepBg(string _mapName, int _stepIndex)
    {
        // Every step background sits in one shared bundle, which is not unloaded here.
        var _dataPath = "UI/LimitedRace.dat";
        // For example, map "Course1" and step 2 look up the asset "Course1_2" inside that bundle.
        var _assetName = Values.MakeString(_mapName, "_", _stepIndex.ToString());

        var _obj = Revolt3.BundleMgr.Ins.LoadAsset(_dataPath, _assetName, typeof(Texture));

        // No warning is logged; null comes back when the asset is missing or is not a Texture.
        return _obj as Texture;
    }

    /// <summary>
    /// Procedural! マテリアル読み込み
    /// </summary>
    /// <param name="_name"></param>
    /// <param name="finish"></param>
    /// <returns></returns>
	public ProceduralMaterial LoadMaterial(string _name, DelegateProceduralMaterial finish = null)
    {
        // The bundle name is the material name minus its last three characters. For example,
        // "Body01_00" loads from "Car/Materials/Body01.dat" and looks up the asset "Body01_00"
        // inside it. Names shorter than three characters make Substring throw.
        tmpPath_ = Values.MakeString("Car/Materials/", _name.Substring(0, _name.Length - 3), ".dat"); // _name( xxxxx.xxxxxx )
        // マテリアル名の後ろ3文字を切る

        var _obj = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, _name, typeof(ProceduralMaterial));
        if (_obj == null)
        {
            Debug.LogWarning("LoadMaterial :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);

        return _obj as ProceduralMaterial;
    }

    public ProceduralMaterial LoadTireMaterial(string _name)
    {
        // Every tire material comes from the one Tire bundle, looked up by asset name and unloaded
        // after each load.
        tmpPath_ = Values.MakeString("Car/Materials/Tire.dat");
        var _obj = Revolt3.BundleMgr.Ins.LoadAsset(tmpPath_, _name, typeof(ProceduralMaterial));
        if (_obj == null)
        {
            Debug.LogWarning("LoadTireMaterial :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        Revolt3.BundleMgr.UnloadAssetBundle(tmpPath_, true);

        return _obj as ProceduralMaterial;
    }

    public Texture LoadCharImg(eCharName _name)
    {
        // Resources-cached. The direct cast throws InvalidCastException if the object at this path
        // is not a Texture, whereas the bundle loaders use "as" and return null.
        tmpPath_ = Values.MakeString("UI/CharImg/", _name.ToString());
        var _obj = LoadRes(tmpPath_);
        if (_obj == null)
        {
            Debug.LogWarning("LoadCharImg :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        return (Texture)_obj;
    }

    public Texture LoadBigCharImg(eCharName _name)
    {
        // Same as LoadCharImg, with the prefix "img_big_".
        tmpPath_ = Values.MakeString("UI/CharImg/img_big_", _name.ToString());
        var _obj = LoadRes(tmpPath_);
        if (_obj == null)
        {
            Debug.LogWarning("LoadBigCharImg :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        return (Texture)_obj;
    }

    public Texture LoadCharIcon(eCharName _name)
    {
        // Same as LoadCharImg, under "UI/CharIcon/" with the prefix "Icon_".
        tmpPath_ = Values.MakeString("UI/CharIcon/Icon_", _name.ToString());
        var _obj = LoadRes(tmpPath_);
        if (_obj == null)
        {
            Debug.LogWarning("LoadCharIcon :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        return (Texture)_obj;
    }

    public uChapter LoadChapterPage()
    {
        // Each call instantiates a new chapter item from the cached prefab and returns its
        // uChapter component.
        tmpPath_ = Values.MakeString("UI/ChapterSelect/ChapterItem");
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadChapterPage :: Load Failed!!! :: " + tmpPath_);
            return null;
        }
        GameObject go = Instantiate(temp) as GameObject;
        return go.GetComponent<uChapter>();
    }

    public AudioClip LoadBGM(string _name, DelegateAudioClip finish = null)
    {
        // Every BGM track sits in one shared bundle and is looked up by asset name; the bundle is
        // unloaded after each load.
        var _obj = Revolt3.BundleMgr.Ins.LoadAsset("sound/bgm.dat", _name, typeof(AudioClip));
        if (_obj == null)
        {
            Debug.LogWarning("LoadBGM :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        Revolt3.BundleMgr.UnloadAssetBundle("sound/bgm.dat", true);

        return _obj as AudioClip;
    }

    public GameObject LoadTutorialObj()
    {
        // A fixed Resources path; the prefab is cached and a new instance is made on each call.
        tmpPath_ = Values.MakeString("Map/Tutorial/Tutorial_Guide_Obj");
        var temp = LoadRes(tmpPath_);
        if (temp == null)
        {
            Debug.LogWarning("LoadTutorialObj :: Load Failed!!! :: " + tmpPath_);
            return null;
        }

        return Instantiate(temp) as GameObject;
    }

    // ===============================================================
}
