/*
 * Loads and tears down the pieces of a race track and answers spline queries about them.
 * LoadTerrain is the entry coroutine: it reads the track table, waits for the base terrain scene,
 * then loads the race path, camera path, start line, signs and gameplay areas, each as a separate
 * object. Each piece is cached by its asset name, so loading the same name again only reactivates
 * the existing object. The race path's splines are split by index: curve 0 gives the track length
 * and cursor rates, indices 3 to 8 are AI paths, and indices from 9 up are player paths. Two lists
 * of AI path candidates are handed out without repeats until empty and are cleared on restart,
 * enable and disable.
 */
using MyData.Data;
using Revolt3.Race.Item;
using Revolt3.Car;
using System.Collections.Generic;
using UnityEngine;

public class MapManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance is null until this component has woken; a later Awake on
    /// another instance replaces it.
    /// </summary>
    private static MapManager m_Inst = null;
    public static MapManager Instance
    {
        get { return m_Inst; }
    }

    /// <summary>
    /// Passed as the iteration argument to every FindNearestPoint call in this class.
    /// </summary>
    private const int ITERATIN_VALUE = 5;
    private const int m_BeginAIPathID = 3;          // AI가 이동할 수 있는 패스의 처음 ID.
    private const int m_BeginPlayerPathID = 9;      // Player가 이동할 수 있는 패스의 처음 ID.
    /// <summary>
    /// Divided by the track length in LoadTerrain; for example, a 3000 m track gives a culling rate
    /// of 150 / 3000 = 0.05.
    /// </summary>
    private const float MAX_CULLING_RATE_PER_DIST = 150f;

    private Transform m_Tr;
    /// <summary>
    /// Set at the start of LoadTerrain and read later by SetBaseTerrain, so SetBaseTerrain depends
    /// on LoadTerrain having run first.
    /// </summary>
    private RV3_TrackTable m_TrackTable;

    [SerializeField] private Shader[] m_HighShader = null;
    [SerializeField] private Shader[] m_LowShader = null;

    [SerializeField]
    private float m_StartCursorRate;            // 출발선이 매쉬쉐입에서 갖고 있는 값

    private int m_LocalPlayerStartLine;         // 예약을 건 카트 스타트 위치

    /// <summary>
    /// Assigned only through SetBaseTerrain; until then, terrain activation, shader swapping and
    /// InitMapObject do nothing.
    /// </summary>
    private GameObject m_goTerrain = null;
    private BaseTerrain m_TerrainBase;
    private Material m_SkyBox = null;
    private GameObject m_goPath = null;
    private Transform m_trPath = null;
    private MegaShape m_ShapePath = null;
    /// <summary>
    /// Length of curve 0, cached in LoadPath and reset to 0 in RemovePath; CursorRateToMeter and
    /// the culling rate depend on it.
    /// </summary>
    private float m_TrackLength;
    private GameObject m_goCamPath = null;
    private Transform m_trCamPath = null;
    private MegaShapeArc m_ShapeCamPath = null;
    private StartLine m_StartLine;
    private GameObject m_goStartLine = null;
    private GameObject m_goSign = null;
    private GameObject m_goDrift = null;
    private GameObject m_goNitro = null;
    private GameObject m_goPR = null;
    private GameObject m_goItem = null;
    private GameObject m_goRewardItem = null;
    private GameObject m_goAction = null;
    private GameObject m_goJump = null;

    /// <summary>
    /// World position that the start line was placed at; every start-line cursor lookup measures
    /// from this point.
    /// </summary>
    private Vector3 m_StartLinePos = Vector3.zero;
    /// <summary>
    /// The name fields below are cache keys: a Load call given the same name only reactivates, and
    /// a Remove call resets the key to empty so that the next Load reloads.
    /// </summary>
    private string m_TerrainName = string.Empty;
    private string m_PathName = string.Empty;
    private string m_CamPathName = string.Empty;
    private string m_StartLineName = string.Empty;
    private string m_SignName = string.Empty;
    private string m_DriftName = string.Empty;
    private string m_NitroName = string.Empty;
    private string m_PRName = string.Empty;
    private string m_ItemName = string.Empty;
    private string m_RewardItemName = string.Empty;
    private string m_ActionName = string.Empty;
    private string m_JumpName = string.Empty;

    /// <summary>
    /// Pool of AI path indices (3 to 8, minus the short path) for GetRandomPathIndex_AI; entries
    /// are removed as they are drawn and the pool is refilled once empty.
    /// </summary>
    private List<int> m_RandomAIPathList = new List<int>();
    private List<int> m_NearAIPathList = new List<int>();       // AI가 주변에 있는 Path를 찾을 때, 최단거리에 있는 것은 이동하게 할 시에서 배제한다.
    /// <summary>
    /// Index of the shortest AI spline, which both AI candidate pools leave out; it keeps its
    /// default of 0 until a path has loaded.
    /// </summary>
    private int m_AIShortPath = 0;
    private int m_PlayerShortPath = 0;
    private float m_CullingRate = 0f;

    public Transform GetMapRootTrans()
    {
        return m_Tr;
    }

    public RV3_TrackTable GetCurTrackTable()
    {
        return m_TrackTable;
    }

    public float StartLineCursorRate
    {
        get { return m_StartCursorRate; }
    }

    public Vector3 StartLinePos
    {
        get { return m_StartLinePos; }
    }

    public int LocalPlayerStartLine
    {
        set { m_LocalPlayerStartLine = value; }
        get { return m_LocalPlayerStartLine; }
    }

    public MegaShapeArc GetCamShape
    {
        get { return m_ShapeCamPath; }
    }

    public int BeginAIPathID
    {
        get { return m_BeginAIPathID; }
    }

    public int BeginPlayerPathID
    {
        get { return m_BeginPlayerPathID; }
    }

    public int AIShortPath
    {
        get { return m_AIShortPath; }
    }

    public int PlayerShortPath
    {
        get { return m_PlayerShortPath; }
    }

    public float CullingRate
    {
        get { return m_CullingRate; }
    }

    /// <summary>
    /// Resets both AI candidate pools so that they are rebuilt on first use.
    /// </summary>
    private void Awake()
    {
        m_Inst = this;
        m_Tr = transform;
        m_RandomAIPathList.Clear();
        m_NearAIPathList.Clear();
    }

    /// <summary>
    /// Load order matters: the start line's cursor rate is found on the race path, so LoadPath must
    /// come before LoadStartLine. The camera path is loaded only outside WGP mode and for a nonzero
    /// stage, item boxes only in Item play, and reward boxes only in non-tutorial CAMPAIGN or LIMIT
    /// games.
    /// </summary>
    public System.Collections.IEnumerator LoadTerrain(int iTrackID, ePlayType eMode, eGameMode eGMode, int iStageID = 0, bool isTutorial = false)
    {
        m_TrackTable = DataManager.GetRV3_TrackTable(iTrackID);
        eDirectionType eDirType = m_TrackTable.Direction;

        string MapName = Values.MakeString(m_TrackTable.MapName.ToString(), "_N");
        // Waits for the terrain scene to finish loading before the track objects are added.
        yield return StartCoroutine(LoadBaseTerrain(MapName));

        // Track objects use a name built from the map name and the track length, while the terrain
        // above uses the map name with a suffix, so one terrain can be reused for several tracks.
        MapName = Values.MakeString(m_TrackTable.MapName.ToString(), "_", m_TrackTable.TrackLength.ToString());
        LoadPerfectRaceArea(MapName, eDirType);
        LoadPath(MapName, eDirType);
        if (!eGMode.Equals(eGameMode.WGP) && !iStageID.Equals(0))
            LoadCamPath(MapName, eDirType, iStageID);
        LoadStartLine(MapName, eDirType);
        LoadTrackSign(MapName, eDirType);
        LoadDriftPoint(MapName, eDirType);
        LoadNitroArea(MapName, eDirType);
        LoadActionArea(MapName, eDirType);
        LoadJumpArea(MapName, eDirType);

        if (eMode.Equals(ePlayType.Item))
            LoadItemObj(MapName, eDirType);

        if (!isTutorial)
        {
            if (eGMode.Equals(eGameMode.CAMPAIGN) || eGMode.Equals(eGameMode.LIMIT))
                LoadRewardItemObj(MapName, eDirType);
        }

        // The AI short path is taken as the shortest of splines 3 to 8; the player short path is
        // simply the first player index, with no length search.
        if (m_ShapePath != null)
        {
            m_AIShortPath = GetShortPathIndex_AI();
            m_PlayerShortPath = m_BeginPlayerPathID;
        }

        if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_MAP_HIGHSHADER))
            ApplyLowShader();

        // Uses the m_TrackLength set by LoadPath; this runs after every load step has finished.
        m_CullingRate = MAX_CULLING_RATE_PER_DIST / m_TrackLength;
    }

    /// <summary>
    /// Pairs shaders by index: a material that uses m_HighShader[k] gets m_LowShader[k]. The method
    /// does nothing unless both arrays are non-empty and of equal length. Because it edits
    /// sharedMaterials, every renderer that uses the same material asset is also affected.
    /// </summary>
    private void ApplyLowShader()
    {
        if (m_goTerrain == null || m_HighShader.Length.Equals(0) || m_LowShader.Length.Equals(0) || !m_HighShader.Length.Equals(m_LowShader.Length))
            return;

        MeshRenderer[] MR = m_goTerrain.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < MR.Length; ++i)
        {
            for (int j = 0; j < MR[i].sharedMaterials.Length; ++j)
            {
                for (int k = 0; k < m_HighShader.Length; ++k)
                {
                    if (MR[i].sharedMaterials[j].shader.Equals(m_HighShader[k]))
                        MR[i].sharedMaterials[j].shader = m_LowShader[k];
                }
            }
        }
    }

    /// <summary>
    /// Destroys every loaded map object and clears the cache names, so the next LoadTerrain loads
    /// everything again instead of reusing objects.
    /// </summary>
    public void RemoveAll()
    {
        m_RandomAIPathList.Clear();
        m_NearAIPathList.Clear();

        RemoveTerrain();
        RemovePath();
        RemoveCamPath();
        RemoveStartLine();
        RemoveTrackSign();
        RemoveDriftPoint();
        RemoveNitroArea();
        RemoveItemObj();
        RemoveRewardItemObj();
        RemovePerfectRaceArea();
        RemoveActionArea();
        RemoveJumpArea();
    }

    /// <summary>
    /// Reactivates cached objects without reloading them; the AI pools are cleared so that path
    /// picks start fresh.
    /// </summary>
    public void EnableTerrainObject()
    {
        m_RandomAIPathList.Clear();
        m_NearAIPathList.Clear();

        SetActiveTerrain(true);
        SetActivePath(true);
        SetActiveCamPath(true);
        SetActiveStartLine(true);
        SetActiveTrackSign(true);
        SetActiveDriftPoint(true);
        SetActiveNitroArea(true);
        SetActiveItemObj(true);
        SetActiveRewardItemObj(true);
        SetActivePerfectRaceArea(true);
        SetActiveActionArea(true);
        SetActiveJumpArea(true);
    }

    public void DisableTerrainObject()
    {
        m_RandomAIPathList.Clear();
        m_NearAIPathList.Clear();

        SetActiveTerrain(false);
        SetActivePath(false);
        SetActiveCamPath(false);
        SetActiveStartLine(false);
        SetActiveTrackSign(false);
        SetActiveDriftPoint(false);
        SetActiveNitroArea(false);
        SetActiveItemObj(false);
        SetActiveRewardItemObj(false);
        SetActivePerfectRaceArea(false);
        SetActiveActionArea(false);
        SetActiveJumpArea(false);
    }

    /// <summary>
    /// When the name matches, the terrain is only reactivated and the cached skybox is restored.
    /// Otherwise the old terrain is removed, the scene is loaded through the bundle manager, and
    /// the skybox that the scene installed has its shader reset before it is cached.
    /// </summary>
    private System.Collections.IEnumerator LoadBaseTerrain(string Name)
    {
        if (m_TerrainName.Equals(Name))
        {
            SetActiveTerrain(true);
            if (m_SkyBox != null)
                RenderSettings.skybox = m_SkyBox;
        }
        else
        {
            RemoveTerrain();
            yield return StartCoroutine(Revolt3.BundleMgr.Ins.LoadScene(Name));
            m_TerrainName = Name;

            if (RenderSettings.skybox != null)
            {
                RenderSettings.skybox.shader = AssetBundles.Utility.ResetShader(RenderSettings.skybox.shader);
                m_SkyBox = RenderSettings.skybox;
            }
        }
    }

    /// <summary>
    /// The chained assignment clears both the cached skybox and the one in RenderSettings, so no
    /// skybox is left showing after removal.
    /// </summary>
    private void RemoveTerrain()
    {
        if (m_goTerrain != null)
        {
            DestroyImmediate(m_goTerrain);
            m_goTerrain = null;
        }
        m_TerrainBase = null;

        if (m_SkyBox != null)
            RenderSettings.skybox = m_SkyBox = null;
        m_TerrainName = string.Empty;
    }

    /// <summary>
    /// A deactivated terrain also takes the skybox off RenderSettings; reactivating it puts the
    /// cached one back.
    /// </summary>
    private void SetActiveTerrain(bool _active)
    {
        if (m_goTerrain != null)
            m_goTerrain.SetActive(_active);

        if (m_SkyBox != null)
            RenderSettings.skybox = _active ? m_SkyBox : null;
    }

    /// <summary>
    /// Registers the terrain root, resets the shaders under it, and has the terrain set itself up
    /// for the current track length, which it reads from m_TrackTable.
    /// </summary>
    public void SetBaseTerrain(BaseTerrain terrainBase)
    {
        m_TerrainBase = terrainBase;
        m_goTerrain = m_TerrainBase.gameObject;
        AssetBundles.Utility.ResetShader(m_TerrainBase.transform);
        m_TerrainBase.SetTerrainObject(m_TrackTable.TrackLength);
    }

    /// <summary>
    /// Initializes every InitMapObj under the terrain root; if no terrain has been registered, it
    /// returns without doing anything.
    /// </summary>
    public void InitMapObject()
    {
        if (m_goTerrain == null)
            return;

        InitMapObj[] Objs = m_goTerrain.transform.GetComponentsInChildren<InitMapObj>();
        for (int i = 0; i < Objs.Length; ++i)
        {
            if (Objs[i] != null)
                Objs[i].InitObject();
        }
    }

    /// <summary>
    /// The loaded shape sits under a parent object, and that parent is what is kept and destroyed,
    /// so the shape goes with it.
    /// </summary>
    private void LoadPath(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_PathName.Equals(Name) && m_goPath != null)
            m_goPath.SetActive(true);
        else
        {
            RemovePath();
            m_ShapePath = ResourceManager.Instance.LoadMapPath(Name, eDirType);
            if (m_ShapePath != null)
            {
                m_goPath = m_ShapePath.transform.parent.gameObject;
                m_trPath = m_goPath.transform;
                m_PathName = Name;
                m_TrackLength = m_ShapePath.GetCurveLength(0); // 인덱스0번이 하드 코스 인덱스1번이 이지 코스
            }
        }
    }

    private void RemovePath()
    {
        if (m_goPath != null)
        {
            DestroyImmediate(m_goPath);
            m_goPath = null;
        }
        m_trPath = null;
        m_ShapePath = null;
        m_PathName = string.Empty;
        m_TrackLength = 0f;
    }

    private void SetActivePath(bool IsActive)
    {
        if (m_goPath != null)
            m_goPath.SetActive(IsActive);
    }

    /// <summary>
    /// Returns before touching the cache when the stage has no cars, so a previously loaded camera
    /// path is left as it was. The camera path is chosen by car count, and its children start
    /// inactive until SetActiveCamPathChild(true) is called.
    /// </summary>
    private void LoadCamPath(string Name, eDirectionType eDirType = eDirectionType.Normal, int iStageID = 0)
    {
        int iCarCnt = CarManager.Instance.GetCarCountInStage(iStageID);
        if (iCarCnt.Equals(0))
            return;

        if (m_CamPathName.Equals(Name) && m_goCamPath != null)
            m_goCamPath.SetActive(true);
        else
        {
            RemoveCamPath();
            m_ShapeCamPath = ResourceManager.Instance.LoadMapCamPath(Name, eDirType, iCarCnt);
            if (m_ShapeCamPath != null)
            {
                m_goCamPath = m_ShapeCamPath.transform.parent.gameObject;
                m_trCamPath = m_goCamPath.transform;
                m_CamPathName = Name;
                SetActiveCamPathChild(false);
            }
        }
    }

    public void SetActiveCamPathChild(bool isActive)
    {
        if (m_trCamPath != null)
        {
            int iCount = m_trCamPath.childCount;
            for (int i = 0; i < iCount; ++i)
                m_trCamPath.GetChild(i).gameObject.SetActive(isActive);
        }
    }

    private void RemoveCamPath()
    {
        if (m_goCamPath != null)
        {
            DestroyImmediate(m_goCamPath);
            m_goCamPath = null;
        }
        m_trCamPath = null;
        m_ShapeCamPath = null;
        m_CamPathName = string.Empty;
    }

    private void SetActiveCamPath(bool IsActive)
    {
        if (m_goCamPath != null)
            m_goCamPath.SetActive(IsActive);
    }

    public int GetCamPathCount()
    {
        if (m_trCamPath == null)
            return 0;
        else
            return m_trCamPath.childCount;
    }

    /// <summary>
    /// Each child of the camera path root is one camera spline, and iID picks a child; an iID at or
    /// beyond the child count returns null.
    /// </summary>
    public MegaShapeArc GetCamPathMegaShape(int iID)
    {
        if (m_trCamPath == null || m_trCamPath.childCount <= iID)
            return null;

        return m_trCamPath.GetChild(iID).GetComponent<MegaShapeArc>();
    }

    /// <summary>
    /// The goal line object is hidden on every call, whether the start line was reused or newly
    /// loaded. On a cache hit, the start cursor rate and position are not recomputed, so the values
    /// from the earlier load stay in effect.
    /// </summary>
    private void LoadStartLine(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_StartLineName.Equals(Name))
            SetActiveStartLine(true);
        else
        {
            RemoveStartLine();
            m_StartLine = ResourceManager.Instance.LoadStartLine(Name, eDirType);
            if (m_StartLine != null)
            {
                m_goStartLine = m_StartLine.gameObject;
                m_StartLineName = Name;
                SetStartPointCursorRate(m_StartLine.RootPosition);
            }
        }

        if (m_StartLine != null)
            m_StartLine.ShowGoalLineObject(false);
    }

    private void RemoveStartLine()
    {
        if (m_goStartLine != null)
        {
            DestroyImmediate(m_goStartLine);
            m_goStartLine = null;
        }
        m_goStartLine = null;
        m_StartLine = null;
        m_StartLineName = string.Empty;
    }

    private void SetActiveStartLine(bool IsActive)
    {
        if (m_goStartLine != null)
            m_goStartLine.SetActive(IsActive);
    }

    /// <summary>
    /// The start-line accessors below call m_StartLine directly, so a start line must have loaded
    /// first.
    /// </summary>
    public bool GetIsShowGoalLine()
    {
        return m_StartLine.GetIsShowGoalLine();
    }

    public StartLine GetStartLine()
    {
        return m_StartLine;
    }

    public Transform GetStartLineTrans(int ID)
    {
        return m_StartLine.StartTrans(ID);
    }

    public void ShowGoalLineObject(bool IsShow)
    {
        m_StartLine.ShowGoalLineObject(IsShow);
    }

    private void LoadTrackSign(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_SignName.Equals(Name))
            SetActiveTrackSign(true);
        else
        {
            RemoveTrackSign();
            m_goSign = ResourceManager.Instance.LoadTrackSign(Name, eDirType);
            if (m_goSign != null)
                m_SignName = Name;
        }
    }

    private void RemoveTrackSign()
    {
        if (m_goSign != null)
        {
            DestroyImmediate(m_goSign);
            m_goSign = null;
        }
        m_SignName = string.Empty;
    }

    private void SetActiveTrackSign(bool IsActive)
    {
        if (m_goSign != null)
            m_goSign.SetActive(IsActive);
    }

    private void LoadDriftPoint(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_DriftName.Equals(Name))
            SetActiveDriftPoint(true);
        else
        {
            RemoveDriftPoint();
            m_goDrift = ResourceManager.Instance.LoadDriftPoint(Name, eDirType);
            if (m_goDrift != null)
                m_DriftName = Name;
        }
    }

    private void RemoveDriftPoint()
    {
        if (m_goDrift != null)
        {
            DestroyImmediate(m_goDrift);
            m_goDrift = null;
        }
        m_DriftName = string.Empty;
    }

    private void SetActiveDriftPoint(bool IsActive)
    {
        if (m_goDrift != null)
            m_goDrift.SetActive(IsActive);
    }

    private void LoadNitroArea(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_NitroName.Equals(Name))
            SetActiveNitroArea(true);
        else
        {
            RemoveNitroArea();
            m_goNitro = ResourceManager.Instance.LoadNitroArea(Name, eDirType);
            if (m_goNitro != null)
                m_NitroName = Name;
        }
    }

    private void RemoveNitroArea()
    {
        if (m_goNitro != null)
        {
            DestroyImmediate(m_goNitro);
            m_goNitro = null;
        }
        m_NitroName = string.Empty;
    }

    private void SetActiveNitroArea(bool IsActive)
    {
        if (m_goNitro != null)
            m_goNitro.SetActive(IsActive);
    }

    // 완벽한 주행으로 부스트게이지 충전구간
    private void LoadPerfectRaceArea(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_PRName.Equals(Name))
            SetActivePerfectRaceArea(true);
        else
        {
            RemovePerfectRaceArea();
            m_goPR = ResourceManager.Instance.LoadPerfectRaceArea(Name, eDirType);
            if (m_goPR != null)
                m_PRName = Name;
        }
    }

    private void RemovePerfectRaceArea()
    {
        if (m_goPR != null)
        {
            DestroyImmediate(m_goPR);
            m_goPR = null;
        }
        m_PRName = string.Empty;
    }

    private void SetActivePerfectRaceArea(bool IsActive)
    {
        if (m_goPR != null)
            m_goPR.SetActive(IsActive);
    }

    private void LoadItemObj(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_ItemName.Equals(Name))
            SetActiveItemObj(true);
        else
        {
            RemoveItemObj();
            m_goItem = ResourceManager.Instance.LoadItemObj(Name, eDirType);
            if (m_goItem != null)
                m_ItemName = Name;
        }
    }

    private void RemoveItemObj()
    {
        if (m_goItem != null)
        {
            DestroyImmediate(m_goItem);
            m_goItem = null;
        }
        m_ItemName = string.Empty;
    }

    private void SetActiveItemObj(bool IsActive)
    {
        if (m_goItem != null)
            m_goItem.SetActive(IsActive);
    }

    /// <summary>
    /// When no item object is loaded, this returns an empty array rather than null, so callers can
    /// loop over the result without checking it.
    /// </summary>
    public ItemBoxZone[] GetItemBox()
    {
        if (m_goItem == null)
            return new ItemBoxZone[0];

        return m_goItem.GetComponentsInChildren<ItemBoxZone>();
    }

    private void LoadRewardItemObj(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_RewardItemName.Equals(Name))
            SetActiveRewardItemObj(true);
        else
        {
            RemoveRewardItemObj();
            m_goRewardItem = ResourceManager.Instance.LoadRewardItemObj(Name, eDirType);
            if (m_goRewardItem != null)
                m_RewardItemName = Name;
        }
    }

    private void RemoveRewardItemObj()
    {
        if (m_goRewardItem != null)
        {
            DestroyImmediate(m_goRewardItem);
            m_goRewardItem = null;
        }
        m_RewardItemName = string.Empty;
    }

    private void SetActiveRewardItemObj(bool IsActive)
    {
        if (m_goRewardItem != null)
            m_goRewardItem.SetActive(IsActive);
    }

    /// <summary>
    /// Like GetItemBox, this returns an empty array when no reward object is loaded.
    /// </summary>
    public ItemBoxZone[] GetRewardItemBox()
    {
        if(m_goRewardItem == null)
            return new ItemBoxZone[0];

        return m_goRewardItem.GetComponentsInChildren<ItemBoxZone>();
    }

    private void LoadActionArea(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_ActionName.Equals(Name))
            SetActiveActionArea(true);
        else
        {
            RemoveActionArea();
            m_goAction = ResourceManager.Instance.LoadActionArea(Name, eDirType);
            if (m_goAction != null)
                m_ActionName = Name;
        }
    }

    private void RemoveActionArea()
    {
        if (m_goAction != null)
        {
            DestroyImmediate(m_goAction);
            m_goAction = null;
        }
        m_ActionName = string.Empty;
    }

    private void SetActiveActionArea(bool IsActive)
    {
        if (m_goAction != null)
            m_goAction.SetActive(IsActive);
    }

    private void LoadJumpArea(string Name, eDirectionType eDirType = eDirectionType.Normal)
    {
        if (m_JumpName.Equals(Name))
            SetActiveJumpArea(true);
        else
        {
            RemoveJumpArea();
            m_goJump = ResourceManager.Instance.LoadJumpArea(Name, eDirType);
            if (m_goJump != null)
                m_JumpName = Name;
        }
    }

    private void RemoveJumpArea()
    {
        if (m_goJump != null)
        {
            DestroyImmediate(m_goJump);
            m_goJump = null;
        }
        m_JumpName = string.Empty;
    }

    private void SetActiveJumpArea(bool IsActive)
    {
        if (m_goJump != null)
            m_goJump.SetActive(IsActive);
    }

    public MegaShape GetCurPath()
    {
        return m_ShapePath;
    }

    private int GetCurPathCount()
    {
        // Counts the splines in the race path; 0 when no path is loaded.
        return m_ShapePath == null ? 0 : m_ShapePath.splines.Count;
    }

    public int GetRandomPathIndex_All()
    {
        return Random.Range(0, GetCurPathCount() - 1);
    }

    /// <summary>
    /// Builds the pool on first use or after it has run out. For example, with a short path of 5
    /// the pool is {3, 4, 6, 7, 8}. Each drawn index is removed, so indices do not repeat until the
    /// pool refills.
    /// </summary>
    public int GetRandomPathIndex_AI()
    {
        if (m_RandomAIPathList.Count.Equals(0))
        {
            for (int i = m_BeginAIPathID; i < m_BeginPlayerPathID; ++i)
            {
                if (!i.Equals(AIShortPath))
                    m_RandomAIPathList.Add(i);
            }
        }
        
        int iRandIdx = Random.Range(0, m_RandomAIPathList.Count - 1);
        int iPathIdx = m_RandomAIPathList[iRandIdx];
        m_RandomAIPathList.RemoveAt(iRandIdx);

        return iPathIdx;
    }

    /// <summary>
    /// Falls back to a random pick when no path is loaded. Otherwise it searches only the splines
    /// still in the near pool and removes the one it returns, so AI cars asking one after another
    /// are sent to different nearby splines.
    /// </summary>
    public int GetNearPathIndex_AI(Vector3 vPos)
    {
        if (m_ShapePath == null)
            return GetRandomPathIndex_AI();

        int iReturnValue = m_BeginAIPathID;
        if (m_NearAIPathList.Count.Equals(0))
        {
            for (int i = m_BeginAIPathID; i < m_BeginPlayerPathID; ++i)
            {
                if (!i.Equals(AIShortPath))
                    m_NearAIPathList.Add(i);
            }
        }

        int iCurveID = 0;
        Vector3 vChaserPos = Vector3.zero;
        float fRate = 0f;
        // Restricted to the near pool, so the excluded short path and splines already given out
        // are skipped.
        FindNearestCurve(vPos, CarInfo.Control.AI, ref iCurveID, ref vChaserPos, ref fRate, m_NearAIPathList);
        iReturnValue = iCurveID;

        for (int i = 0; i < m_NearAIPathList.Count; ++i)
        {
            if (m_NearAIPathList[i].Equals(iCurveID))
            {
                m_NearAIPathList.RemoveAt(i);
                break;
            }
        }

        return iReturnValue;
    }

    private int GetShortPathIndex_AI()
    {
        return GetShortPathIndex(m_BeginAIPathID, m_BeginPlayerPathID - 1);
    }
    private int GetShortPathIndex_Player()
    {
        return GetShortPathIndex(m_BeginPlayerPathID, GetCurPathCount() - 1);
    }

    /// <summary>
    /// Swaps the bounds if they are reversed, so (8, 3) scans 3 to 8 inclusive. If lengths are
    /// equal, the first index wins because the comparison is strict.
    /// </summary>
    private int GetShortPathIndex(int iBegin, int iEnd)
    {
        if (iBegin > iEnd)
        {
            int iTemp = iBegin;
            iBegin = iEnd;
            iEnd = iTemp;
        }

        int iPathID = iBegin;
        float fLength = float.MaxValue;

        for (int i = iBegin; i <= iEnd; ++i)
        {
            float fTemp = m_ShapePath.GetCurveLength(i);
            if (fLength > fTemp)
            {
                fLength = fTemp;
                iPathID = i;
            }
        }

        return iPathID;
    }

    public int GetRandomPathIndex_LocalPlayer()
    {
        return Random.Range(m_BeginPlayerPathID, GetCurPathCount() - 1);
    }

    /// <summary>
    /// Converts a rate along curve 0 into metres; for example, a rate of 0.25 on a 2000 m track
    /// gives 500.
    /// </summary>
    public float CursorRateToMeter(float fRate)
    {
        return m_TrackLength * fRate;
    }

    /// <summary>
    /// Returns false when no path is loaded. Otherwise, fRate receives the nearest rate on curve 0
    /// within [fMin, fMax]; vPos is only read.
    /// </summary>
    public bool PosToCursorRate(ref Vector3 vPos, ref float fRate, float fMin = 0f, float fMax = 1f)
    {
        if (m_ShapePath == null)
            return false;

        int SplineID = 0;
        Vector3 ChaserPos = Vector3.zero;
        m_ShapePath.FindNearestPoint(0, vPos, ITERATIN_VALUE, ref SplineID, ref ChaserPos, ref fRate, fMin, fMax);
        return true;
    }

    /// <summary>
    /// InterpCurve3D gives a point in the path's local space, and TransformPoint converts it to
    /// world space.
    /// </summary>
    public void CursorToPos(ref float fRate, ref Vector3 vPos)
    {
        vPos = m_trPath.TransformPoint(m_ShapePath.InterpCurve3D(0, fRate, true));
    }

    /// <summary>
    /// Gives the distance still to go to the start line, as a fraction of the chosen curve. For
    /// example, with the car at 0.8 and the start at 0.1 the result is 0.1 + 1 - 0.8 = 0.3; with
    /// the car at 0.2 and the start at 0.5 it is 0.3. Mathf.Repeat keeps the result in [0, 1).
    /// </summary>
    public float GetDistanceFromStartLine(int CurveID, Vector3 vPos)
    {
        int iSplineID = 0;
        Vector3 TempVector = Vector3.zero;
        float fMyPos = 0f;
        float fStartPos = 0f;
        float fDist = 0f;

        m_ShapePath.FindNearestPoint(CurveID, vPos, ITERATIN_VALUE, ref iSplineID, ref TempVector, ref fMyPos, 0.0f, 1.0f);
        m_ShapePath.FindNearestPoint(CurveID, m_StartLinePos, ITERATIN_VALUE, ref iSplineID, ref TempVector, ref fStartPos, 0.0f, 1.0f);

        if (fMyPos > fStartPos) fDist = (fStartPos + 1.0f - fMyPos);
        else fDist = (fStartPos - fMyPos);
        return Mathf.Repeat(fDist, 1.0f);
    }

    /// <summary>
    /// Writes the nearest rate on curve 0 straight into m_StartCursorRate and records the position,
    /// which the other start-line queries search from.
    /// </summary>
    public void SetStartPointCursorRate(Vector3 vPos)
    {
        int iSplineID = 0;
        Vector3 TempChaser = Vector3.zero;
        
        m_ShapePath.FindNearestPoint(0, vPos, ITERATIN_VALUE, ref iSplineID, ref TempChaser, ref m_StartCursorRate, 0.0f, 1.0f);
        m_StartLinePos = vPos;
    }

    /// <summary>
    /// Each spline has its own parameter range, so the start line's rate has to be looked up on
    /// each curve rather than reused from curve 0.
    /// </summary>
    public float GetStartLineCursorByCurveIndex(int CurveID)
    {
        int iSplineID = 0;
        Vector3 TempVector3 = Vector3.zero;
        float fRate = 0f;

        m_ShapePath.FindNearestPoint(CurveID, m_StartLinePos, ITERATIN_VALUE, ref iSplineID, ref TempVector3, ref fRate, 0.0f, 1.0f);
        return fRate;
    }

    /// <summary>
    /// Reads the curve length again from the shape, whereas m_TrackLength is the value cached at
    /// load time.
    /// </summary>
    public float GetTrackLength()
    {
        return m_ShapePath.GetCurveLength(0);
    }

    /// <summary>
    /// Clears both AI pools so that the next picks rebuild them from all candidate splines.
    /// </summary>
    public void Restart()
    {
        m_RandomAIPathList.Clear();
        m_NearAIPathList.Clear();
    }

    /// <summary>
    /// AI cars search splines 3 to 8; all other controls search from 9 to the last spline. When
    /// listRange is given, only indices in it are checked. The ref outputs are written only when a
    /// closer spline is found, so they keep their incoming values if no index qualifies.
    /// </summary>
    public void FindNearestCurve(Vector3 vPos, CarInfo.Control eControl, ref int iCurveID, ref Vector3 vChaserPos, ref float fRate, List<int> listRange = null, float fMin = 0f, float fMax = 1f)
    {
        int iMinSpline = m_BeginAIPathID;
        int iMaxSpline = m_BeginPlayerPathID;
        if (!eControl.Equals(CarInfo.Control.AI))
        {
            iMinSpline = m_BeginPlayerPathID;
            iMaxSpline = m_ShapePath.GetSplineCount();
        }

        float fMinDist = float.MaxValue;
        for (int i = iMinSpline; i < iMaxSpline; ++i)
        {
            bool IsSearch = false;
            if (listRange != null)
            {
                for (int j = 0; j < listRange.Count; ++j)
                {
                    if (i.Equals(listRange[j]))
                    {
                        IsSearch = true;
                        break;
                    }
                }
            }
            else
                IsSearch = true;

            if (!IsSearch)
                continue;

            int iPathID = 0;
            Vector3 vChaserPoint = Vector3.zero;
            float fTempRate = 0f;
            Vector3 vNearestPt = m_ShapePath.FindNearestPoint(i, vPos, ITERATIN_VALUE, ref iPathID, ref vChaserPoint, ref fTempRate, fMin, fMax);
            float fDist = Values.Distance(vPos, vNearestPt);

            if (fDist < fMinDist)
            {
                iCurveID = i;
                vChaserPos = vNearestPt;
                fRate = fTempRate;
                fMinDist = fDist;
            }
        }
    }
}
