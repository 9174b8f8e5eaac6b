/*
 * Spawns every car for a race and sets up its control script, data, AI settings and replay record,
 * for multiplayer, stage, tutorial and grand-prix sessions. Each Load coroutine clears
 * m_CarConList, spawns cars one at a time through SetPlayerCar or SetAICar, and parks each one on
 * a start-line transform. Each spawned controller is queued in m_CarConList, and LoadModelsToInit
 * then drains that queue as each controller reports its data loaded. carList_ keeps every spawned
 * body until ReleaseCar hands them back to ResourceManager. When ReplayMgr is in replay mode, car
 * data comes from it; otherwise each new car's ReplaySet is written to it.
 */
#define NO_DEBUG
#undef  DEBUG
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Revolt3;
using Revolt3.Library;
using Revolt3.AI;
using Revolt3.Car;
using Revolt3.Replay;
using Revolt3.Mode;
using MyData.Data;

//####################################################################################
public class CarManager : MonoBehaviour
{
    //##############################################################################
    // member variables
    //##############################################################################
    #region ### variables ###

    private static CarManager instance_ = null;

    /// <summary>
    /// Shader that ApplyLowShader puts in place of DefaultCarShader on car materials.
    /// </summary>
    [SerializeField] private Shader m_LowCarShader;

    /// <summary>
    /// Joint ID for the player's car in TRIAL mode; LoadCar wraps it in a CarParts and hands it to
    /// SetPlayerCar.
    /// </summary>
    public int iTrialCarJointID;
    
    /// <summary>
    /// AI setting table IDs by body type. SetPlayerCar maps any body that is not Onroad or Buggy to
    /// the monster setting. SetAICar maps any body that is not Onroad or Monster to the buggy
    /// setting.
    /// </summary>
    private int myOnroadAI = 101;
    private int myBuggyAI = 201;
    private int myMonsterAI = 301;

    /// <summary>
    /// Set by SetPlayerCar, or by SetAICar when isPlayer is true. Cleared only by ReleaseCar.
    /// </summary>
    private CarController localPlayerCarController_ = null;
    /// <summary>
    /// Controllers spawned in the current load that still wait for LoadModelsToInit. Each Load
    /// coroutine clears it at its start and end.
    /// </summary>
    private List<CarController> m_CarConList = new List<CarController>();
    #endregion


    /// <summary>
    /// Name compared against each material's shader name in ApplyLowShader.
    /// </summary>
    [System.NonSerialized]
    public readonly System.String DefaultCarShader = "Custom/Test4";

    public Shader LowCarShader { get { return m_LowCarShader; } }

    /// <summary>
    /// Every spawned car body. The Load coroutines add to it but never clear it; only ReleaseCar
    /// empties it.
    /// </summary>
    private List<GameObject> carList_ = new List<GameObject>();

    /// <summary>
    /// Stays null until some CarManager's Awake has run; if there are several, the last Awake wins.
    /// </summary>
    public static CarManager Instance
    {
        get
        {
            return instance_;
        }
    }

    void Awake()
    {
        instance_ = this;
    }


    //============================================
    // @breif	: get local car controller
    //============================================
    public CarController GetLocalPlayerCarController()
    {
        return this.localPlayerCarController_;
    }




    //============================================
    // @breif	: 카메라에서 자기 자신을 보이는지 체크
    //============================================
    public bool IsViewAtLocalPlayer(Vector3 vTargetPos)
    {
        // With the culling option off, every target counts as visible.
        if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_CAMERA) == false)
        {
            return true;
        }

        // With no local player car yet, nothing is culled.
        if (this.localPlayerCarController_ == null)
            return true;

        bool bRet = true;

        // Compute the distance and direction from the target to the current camera, so the wall
        // test runs along the line between them.
        Vector3 vCamPos = CameraManager.Instance.GetCurCameraPos();

        float fDist = Values.Distance(vCamPos, vTargetPos);

        Vector3 dir = vCamPos - vTargetPos;

        Vector3 vColPos = Vector3.zero;

        // If Values.ColliderWall reports a hit on that segment, the target is treated as hidden
        // from the camera.
        if (Values.ColliderWall(vTargetPos, dir, fDist, out vColPos))
        {
            bRet = false;
        }

        return bRet;
    }


	/// <summary>
	/// Checks whether track progress fRate lies inside a window around the local car's CurRate,
	/// from CurRate+fBackRate to CurRate+fFrontRate, wrapped into 0..1. Returns true when the
	/// distance option is off or there is no local car.
	/// </summary>
	public bool IsValidDistAtLocalPlayer ( float fRate, float fBackRate = -0.005f, float fFrontRate = 0.1f )
	{
        if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_DIST) == false)
        {
            return true;
        }

		if ( localPlayerCarController_ == null )
			return true;

		bool bRet = true;

        // Example without wrap: CurRate 0.5 gives front 0.6 and back 0.495. fRate 0.55 passes, and
        // 0.7 fails in the first branch.
        float fNowRate = Mathf.Repeat(localPlayerCarController_.CurRate + fFrontRate, 1f);
        float fBackNowRate = Mathf.Repeat(localPlayerCarController_.CurRate + fBackRate, 1f);

        // Example with wrap: CurRate 0.95 gives front Repeat(1.05)=0.05 and back 0.945. The else
        // branch fails only values strictly between 0.05 and 0.945, so 0.97 and 0.02 pass while
        // 0.5 fails.
        if (fNowRate > fBackNowRate)
        {
            if (fBackNowRate > fRate || fRate > fNowRate)
            {
                bRet = false;
            }
        }
        else
        {
            if (fBackNowRate > fRate && fRate > fNowRate)
            {
                bRet = false;
            }
        }

		return bRet;
	}

    public bool IsLocalPlayer(CarController cCar)
    {
        // A null on either side gives false, including before any local car exists.
        if (localPlayerCarController_ == null || cCar == null)
            return false;

        return localPlayerCarController_.Equals(cCar);
    }

    //============================================
    // @breif	: 멀티 차 로드
    //============================================
    public IEnumerator LoadMultiCar()
    {
        m_CarConList.Clear();

        // The replay car count is set only when recording. It uses the full UserList count,
        // skipped slots included.
        if (ReplayMgr.Ins.IsReplayMode_ == false )
        {
            ReplayMgr.Ins.InitCarCount( MultiMgr.Instance.UserList.Count );
        }

        for (int i = 0; i < MultiMgr.Instance.UserList.Count; ++i)
        {
            // Slots whose uuid is 0 get no car; their start line stays empty.
            if (MultiMgr.Instance.UserList[i].uuid.Equals(0UL))
            {
                continue;
            }
            // The UserList index doubles as the start line, so SetPlayerCar can look up this user
            // again by iLine.
            yield return StartCoroutine(SetPlayerCar(i, MultiMgr.Instance.UserList[i].carinfo, true));

            // Short real-time pause between spawns.
            yield return new WaitForSeconds(0.1f);
        }

        //모든 정보를 가져온 후 최적화를 진행한다.
        yield return StartCoroutine(LoadModelsToInit());

        // LoadModelsToInit already empties the list; clearing again leaves no stale entries for
        // the next load.
        m_CarConList.Clear();

        yield return new WaitForEndOfFrame();
    }

    //============================================
    // @breif	: 스테이지용 차 로드
    //============================================
    public IEnumerator LoadCar(ePlayType _mode, int iStage)
    {
        m_CarConList.Clear();

        // A null table means the stage has no AI car group setting above 0; nothing is spawned
        // then.
        RV3_AICarGroupTable cCarGroupTable = GetAICarGroupTable(iStage);

        if (cCarGroupTable == null)
        {
            Debug.LogError("RV3_AICarGroupTable is null");
            yield break;
        }

        int iLocalPlayerLine = cCarGroupTable.AICarCount >= Constants.MaxPlayer ? Constants.MaxPlayer - 1 : cCarGroupTable.AICarCount;

        if (iLocalPlayerLine.Equals(0))
        {
            Debug.LogError("My Car Controller is Nothing In LoadCar()");
        }

        if (ReplayMgr.Ins.IsReplayMode_ == false)
        {
            ReplayMgr.Ins.InitCarCount(iLocalPlayerLine);
        }

        bool IsBossStage = false;
        // Only campaign boss stages mark a boss, and the loop below gives that flag to group slot
        // 1 alone.
        if (GameManager.Instance.CurrentGameMode == eGameMode.CAMPAIGN)
        {
            if (GameManager.Instance.CurrentStageTable.StageType == eStageType.Boss)
            {
                IsBossStage = true;
            }
        }

        // In trial mode the player's car is built from iTrialCarJointID rather than the user's
        // selected car.
        if (GameManager.Instance.CurrentGameMode == eGameMode.TRIAL)
        {
            CarParts _carParts = new CarParts();
            _carParts.jointid = iTrialCarJointID;

            yield return StartCoroutine(SetPlayerCar(iLocalPlayerLine, _carParts));
        }
        else 
        {
            yield return StartCoroutine(SetPlayerCar(iLocalPlayerLine));
        }

        
        yield return new WaitForSeconds(0.2f);


        if (cCarGroupTable != null)
        {
            int Index = 0;
            // Index is the 1-based group slot, always i+1. The loop stops once Index passes
            // AICarCount and skips the player's line, so slot n is placed on line n-1.
            for (int i = 0; i < Constants.MaxPlayer; ++i)
            {
                Index++;

                if (Index > cCarGroupTable.AICarCount)
                {
                    break;
                }

                if (iLocalPlayerLine.Equals(i))
                {
                    continue;
                }

                bool IsBoss = IsBossStage && Index.Equals(1) ? true : false;

                // A replay reuses the recorded AI car for this line; otherwise the joint comes
                // from the group table slot.
                int iCarJointTableID = ReplayMgr.Ins.IsReplayMode_ ? ReplayMgr.Ins.GetAiCarIndex(i) : GetCarPartsJointIndex(cCarGroupTable, Index);
                
                yield return StartCoroutine(SetAICar(cCarGroupTable, iCarJointTableID, i, IsBoss));
                yield return new WaitForSeconds(0.2f);
            }
        }

        //모든 정보를 가져온 후 최적화를 진행한다.
        yield return StartCoroutine(LoadModelsToInit());

        m_CarConList.Clear();

        yield return new WaitForEndOfFrame();
    }


    public IEnumerator LoadTutorialCar(ePlayType _mode, int iStageID)
    {
        m_CarConList.Clear();

        RV3_AICarGroupTable cCarGroupTable = GetAICarGroupTable(iStageID);

        if (cCarGroupTable == null)
        {
            Debug.LogError("RV3_AICarGroupTable is null");
            yield break;
        }

        int iLocalPlayerLine = cCarGroupTable.AICarCount - 1;

        if (iLocalPlayerLine.Equals(0))
        {
            Debug.LogError("My Car Controller is Nothing In LoadTutorial()");
        }

        if (ReplayMgr.Ins.IsReplayMode_ == false)
        {
            ReplayMgr.Ins.InitCarCount(iLocalPlayerLine);
        }

        if (cCarGroupTable != null)
        {
            int Index = 0;
            for (int i = 0; i < Constants.MaxPlayer; ++i)
            {
                Index++;

                if (Index > cCarGroupTable.AICarCount)
                {
                    break;
                }

                bool IsLocalPlayer = false;
                if (iLocalPlayerLine.Equals(i))
                {
                    IsLocalPlayer = true;
                }

                int iCarJointTableID = ReplayMgr.Ins.IsReplayMode_ ? ReplayMgr.Ins.GetAiCarIndex(i) : GetCarPartsJointIndex(cCarGroupTable, Index);

                // Every tutorial car, the player's included, goes through SetAICar, so each gets
                // AIInfo and group-table race item levels.
                yield return StartCoroutine(SetAICar(cCarGroupTable, iCarJointTableID, i, false, IsLocalPlayer));
                yield return new WaitForSeconds(0.1f);
            }
        }

        //모든 정보를 가져온 후 최적화를 진행한다.
        yield return StartCoroutine(LoadModelsToInit());

        m_CarConList.Clear();

        yield return new WaitForEndOfFrame();
    }


    public IEnumerator LoadGPCar()
    {
        m_CarConList.Clear();

        int iCarGroupID = GPMgr.Instance.WGPInfo_.AICarGroupID;
        RV3_AICarGroupTable cCarGroupTable = MyData.Data.DataManager.GetRV3_AICarGroupTable(iCarGroupID);

        Debug.Log("iCarGroupID: " + iCarGroupID + ", AICarCount: " + cCarGroupTable.AICarCount);
        // The player goes on the line after the group's AI count.
        int iLocalPlayerLine = cCarGroupTable.AICarCount;

        if (ReplayMgr.Ins.IsReplayMode_ == false)
        {
            ReplayMgr.Ins.InitCarCount(iLocalPlayerLine);
        }

        yield return StartCoroutine(SetPlayerCar(iLocalPlayerLine));
        yield return new WaitForSeconds(0.1f);

        if (cCarGroupTable != null)
        {
            eBodyType userCarBodyType = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType;
            float userCarMaxSpeed = GameManager.Instance.UserData.SelectedCarTableData.MajorStatWithReinforce.UITopSpeed;
            // Picks the cargo car whose UITopSpeed is closest to the player's but not equal. The
            // starting value of 999 means only differences under 999 can win. Example: player 100
            // and cargo speeds 90, 105, 100 give deltas -10, 5 and 0; the 0 is skipped, so the 105
            // car wins with |5|.
            float minDeltaSpeed = 999.0f;
            int iCarJointTableID = 0;

            for (int i = 0; i < GameManager.Instance.UserData.CargoDataList.Count; ++i)
            {
                CarTableData _carData = GameManager.Instance.UserData.CargoDataList[i];
                float deltaSpeed = _carData.MajorStatWithReinforce.UITopSpeed - userCarMaxSpeed;
                // If no cargo car qualifies, iCarJointTableID stays 0.
                if (deltaSpeed != 0 && Mathf.Abs(deltaSpeed) < Mathf.Abs(minDeltaSpeed))
                {
                    minDeltaSpeed = deltaSpeed;
                    iCarJointTableID = _carData.jointid;
                }
            }

            yield return StartCoroutine(SetAICar(null, iCarJointTableID, 0, false, false));
            yield return new WaitForSeconds(0.1f);
        }

        //모든 정보를 가져온 후 최적화를 진행한다.
        yield return StartCoroutine(LoadModelsToInit());

        m_CarConList.Clear();

        yield return new WaitForEndOfFrame();
    }

    private RV3_AICarGroupTable GetAICarGroupTable(int iStageID)
    {
        RV3_AICarGroupTable _AICarGroupTable = null;

        // An AICarGroupSetting of 0 or less means the stage has no AI group, and null is returned.
        int _aiCarGroupSetting = DataManager.GetRV3_CampaignModeTable(iStageID).AICarGroupSetting;

        if (0 < _aiCarGroupSetting)
        {
            _AICarGroupTable = DataManager.GetRV3_AICarGroupTable(_aiCarGroupSetting);
        }

        return _AICarGroupTable;
    }

    public int GetCarCountInStage(int iStageID)
    {
        int _iResult = 0;

        RV3_AICarGroupTable _cCarGroupTable = GetAICarGroupTable(iStageID);
        if (_cCarGroupTable != null)
        {
            // AI cars plus one player, capped at MaxPlayer: AICarCount 3 gives 4. It is 0 when the
            // stage has no group table.
            _iResult = _cCarGroupTable.AICarCount >= Constants.MaxPlayer ? Constants.MaxPlayer : _cCarGroupTable.AICarCount + 1;
        }

        return _iResult;
    }




    //============================================
    // @breif	: 플레이어 차를 로드한다.
    //============================================
    private IEnumerator SetPlayerCar(int iLine, CarParts cCarPart = null, bool isMulti = false)
    {
        CarTableData cCarTableData = null;

        string strCarBodyName;
        eBodyType eCarBodyType;

        // Car data comes from one of three sources: the replay's data for this line, the user's
        // selected car when no parts are given, or a joint, body and decal lookup from the given
        // parts. Any missing table ends the coroutine with no car spawned.
        if (ReplayMgr.Ins.IsReplayMode_)
        {
            cCarTableData = ReplayMgr.Ins.GetCarData(iLine);
			strCarBodyName = cCarTableData.DecalGroupTable.Prefab;
            eCarBodyType = cCarTableData.BodyTable.BodyType;
        }
        else
        {
            if (cCarPart == null)
            {
                strCarBodyName = GameManager.Instance.UserData.SelectedCarBodyPrefabName;
                eCarBodyType = GameManager.Instance.UserData.SelectedCarTableData.BodyTable.BodyType;
            }
            else
            {
                RV3_CarJointTable cCarJointTable = DataManager.GetRV3_CarJointTable(cCarPart.jointid);
                if (cCarJointTable == null)
                    yield break;

                RV3_CarBodyTable cCarBodyTable = DataManager.GetRV3_CarBodyTable(cCarJointTable.BodyID);
                if (cCarBodyTable == null)
                    yield break;

                RV3_CarDecalGroupTable cCarDecalGroupTable = DataManager.GetRV3_CarDecalGroupTable(cCarBodyTable.DecalGroup);
                if (cCarDecalGroupTable == null)
                    yield break;

                if (cCarTableData == null)
                {
                    cCarTableData = new CarTableData(cCarPart);
                }

                strCarBodyName = cCarDecalGroupTable.Prefab;
                eCarBodyType = cCarTableData.BodyTable.BodyType;
            }
        }

        // A fixed-update wait after each step spreads the spawn work over several physics steps.
        yield return new WaitForFixedUpdate();

        GameObject goCar = ResourceManager.Instance.GetCarBody(strCarBodyName);

        yield return new WaitForFixedUpdate();

        if (goCar == null)
            yield break;

        Transform trCar = goCar.transform;

        // Parenting to the start line and resetting the local transform puts the car exactly at
        // that line's pose.
        trCar.parent = MapManager.Instance.GetStartLineTrans(iLine);
        trCar.localPosition = Values.vector3Zero_;
        trCar.localRotation = Values.rotateZero_;
        trCar.localScale = Values.vector3One_;

        CarController cCarController = goCar.GetComponent<CarController>();
        
        if (cCarController == null)
            yield break;

        if (isMulti == false)
        {
            cCarController.SetScript(CarInfo.Control.LocalPlayer);
            this.localPlayerCarController_ = cCarController;

            PlayerManager.Instance.SetLocalPlayer(goCar);
            MapManager.Instance.LocalPlayerStartLine = iLine;
        }
        else
        {            
            // Only the multiplayer slot whose uuid matches this user becomes the local player.
            // Other slots get Player control plus a MultiControl stored on their UserList entry as
            // its input.
            if (MultiMgr.Instance.UserList[iLine].uuid.Equals(GameManager.Instance.UserData.UUID))
            {
                cCarController.SetScript(CarInfo.Control.LocalPlayer);
                this.localPlayerCarController_ = cCarController;
                PlayerManager.Instance.SetLocalPlayer(goCar);
                MapManager.Instance.LocalPlayerStartLine = iLine;
            }
            else
            {
                cCarController.SetScript(CarInfo.Control.Player);
                MultiMgr.Instance.UserList[iLine].InputControl = goCar.AddComponent<MultiControl>() as MultiControl;
            }
            cCarController.AccelFactor = 1.0f;
            // The controller is stored back on the UserList entry so later multiplayer code can
            // reach it by slot.
            MultiMgr.Instance.UserList[iLine].Handler = cCarController;
        }

        yield return new WaitForFixedUpdate();

        // Array sized to every race item ID; SetRaceItemLevel fills only the grouped IDs, and the
        // rest stay 0.
        int[] l_MyRaceItemLevel = new int[(int)eRaceItemTableID.MAX];
        if (isMulti == false)
        {
            SetRaceItemLevel(GameManager.Instance.UserData.RaceItemGroupLevel, ref l_MyRaceItemLevel);
        }
        else
        {
            SetRaceItemLevel(MultiMgr.Instance.UserList[iLine].RaceItemGroupLevel, ref l_MyRaceItemLevel);
        }

        yield return new WaitForFixedUpdate();

        if (ReplayMgr.Ins.IsReplayMode_)
        {
            cCarController.SetData(cCarTableData, l_MyRaceItemLevel);
        }
        else
        {
            ReplaySet _replaySet = null;

            // Single-player non-trial cars use the selected car data with a ReplaySet flagged true
            // and joint 0. Multiplayer and trial cars use the data built from parts, so those
            // callers must pass a non-null cCarPart.
            if (isMulti == false && GameManager.Instance.CurrentGameMode != eGameMode.TRIAL)
            {
                cCarController.SetData(GameManager.Instance.UserData.SelectedCarTableData, l_MyRaceItemLevel);
                _replaySet = new ReplaySet(GameManager.Instance.UserData.SelectedCarTableData, true, 0);
            }
            else
            {
                cCarController.SetData(cCarTableData, l_MyRaceItemLevel);
                _replaySet = new ReplaySet(cCarTableData, false, cCarPart.jointid);
            }

            cCarController.replaySet_ = _replaySet;
            ReplayMgr.Ins.SetCarInfo(_replaySet, iLine);
        }

        yield return new WaitForFixedUpdate();

        RV3_AICarSettingTable cCarSettingTable = null;

        switch (eCarBodyType)
        {
            case eBodyType.Onroad:
                cCarSettingTable = DataManager.GetRV3_AICarSettingTable(myOnroadAI);
                break;
            case eBodyType.Buggy:
                cCarSettingTable = DataManager.GetRV3_AICarSettingTable(myBuggyAI);
                break;
            default:
                cCarSettingTable = DataManager.GetRV3_AICarSettingTable(myMonsterAI);
                break;
        }
        // The AICollision child gets the same setting table as the controller.
        AICollision aiCollision = goCar.GetComponentInChildren<AICollision>();
        aiCollision.Setting(cCarSettingTable);

        yield return new WaitForFixedUpdate();

        cCarController.SetCarSetting(cCarSettingTable);

        yield return new WaitForFixedUpdate();

        // Player cars switch to the low shader only when the quality option asks for it. AI cars
        // always switch in SetAICar.
        if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER))
        {
            ApplyLowShader(goCar);
        }

        // Registering in all three lists lets ReleaseCar free the car, lets LoadModelsToInit
        // finish it, and lets PlayerManager track it.
        carList_.Add(goCar);

        m_CarConList.Add(cCarController);

        PlayerManager.Instance.Add(goCar);

        yield return new WaitForFixedUpdate();
    }

    //============================================
    // @breif	: AI 차 로드
    //============================================
    private IEnumerator SetAICar(RV3_AICarGroupTable cCarGroupTable, int iJointTableID, int iLine, bool isBoss = false, bool isPlayer = false)
    {
        // 1-based group slot for this line, passed to AIInfo.Set so it reads that slot's row.
        int iIndex = iLine + 1;

        int CarIndex = iJointTableID;

        RV3_CarJointTable cCarJointTable = DataManager.GetRV3_CarJointTable(CarIndex);
        if (cCarJointTable == null)
            yield break;

        RV3_CarBodyTable cCarBodyTable = DataManager.GetRV3_CarBodyTable(cCarJointTable.BodyID);
        if (cCarBodyTable == null)
            yield break;

        RV3_CarDecalGroupTable cCarDecalGroupTable = DataManager.GetRV3_CarDecalGroupTable(cCarBodyTable.DecalGroup);

        yield return new WaitForFixedUpdate();

        GameObject goCar = ResourceManager.Instance.GetCarBody(cCarDecalGroupTable.Prefab);

        yield return new WaitForFixedUpdate();

        if (goCar == null)
        {
            yield break;
        }

        Transform trCar = goCar.transform;

        AIInfo aiInfo = goCar.AddComponent<AIInfo>();

		int[] RaceItemLevel = new int[(int)eRaceItemTableID.MAX];
        // With a group table, AIInfo reads the car's setting and race item levels for its slot.
        // Without one, as in the grand prix, the setting comes from the body type and 1 is passed
        // in place of a slot.
        if (cCarGroupTable != null)
        {
            aiInfo.Set(cCarGroupTable, iIndex, ref RaceItemLevel);
        }
        else
        {
            RV3_AICarSettingTable cCarSettingTable = null;

            RV3_CarJointTable _jointTable = DataManager.GetRV3_CarJointTable(CarIndex);
            RV3_CarBodyTable _bodyTable = DataManager.GetRV3_CarBodyTable(_jointTable.BodyID);
            int carAISetting = myOnroadAI;

            switch (_bodyTable.BodyType)
            {
                case eBodyType.Onroad:
                    carAISetting = myOnroadAI;
                    break;
                case eBodyType.Monster:
                    carAISetting = myMonsterAI;
                    break;
                default:
                    carAISetting = myBuggyAI;
                    break;
            }
            cCarSettingTable = DataManager.GetRV3_AICarSettingTable(carAISetting);

            aiInfo.Set(cCarSettingTable, 1, ref RaceItemLevel);
        }

        yield return new WaitForFixedUpdate();

        trCar.parent = MapManager.Instance.GetStartLineTrans(iLine);
        trCar.localPosition = Values.vector3Zero_;
        trCar.localRotation = Values.rotateZero_;
        trCar.localScale = Values.vector3One_;

        yield return new WaitForFixedUpdate();

        CarController cCarController = goCar.GetComponent<CarController>();

        if (cCarController == null)
        {
            yield break;
        }

        // Only tutorial loads pass isPlayer. That car becomes the local player but still carries
        // AIInfo.
        if (isPlayer)
        {
            cCarController.SetScript(CarInfo.Control.LocalPlayer);
            this.localPlayerCarController_ = cCarController;
        }
        else
        {
            cCarController.SetScript(CarInfo.Control.AI);
            cCarController.IsBoss = isBoss;
        }

        yield return new WaitForFixedUpdate();

        // Car data is built from the line and the joint table rather than from user data.
        CarTableData cCarTableData = new CarTableData(iLine, cCarJointTable);
        cCarController.SetData(cCarTableData, RaceItemLevel);
        
        yield return new WaitForFixedUpdate();

        // The ReplaySet is recorded only when not replaying, so a replay never overwrites its own
        // source.
        if (ReplayMgr.Ins.IsReplayMode_ == false)
        {
            ReplaySet _replayAISet = new ReplaySet(cCarTableData, false, CarIndex);
            cCarController.replaySet_ = _replayAISet;
            ReplayMgr.Ins.SetCarInfo(_replayAISet, iLine);
        }

        cCarController.SetCarSetting(aiInfo.CarSetting);

        yield return new WaitForFixedUpdate();

        // AI collision is turned on while AICollision.Setting runs, then set back to its earlier
        // value, so the setting is applied whatever the flag was.
        bool isAiCollisionEnable = cCarController.IsAiCollistionEnable;
        if (!isAiCollisionEnable)
        {
            cCarController.IsAiCollistionEnable = true;
        }
        AICollision AICollision = goCar.GetComponentInChildren<AICollision>();
        AICollision.Setting(aiInfo.CarSetting);
        cCarController.IsAiCollistionEnable = isAiCollisionEnable;

        yield return new WaitForFixedUpdate();

        // AI-spawned cars get the low shader whatever the quality option says.
        ApplyLowShader(goCar);

        m_CarConList.Add(cCarController);
        carList_.Add(goCar);

        PlayerManager.Instance.Add(goCar);

        // Local-player registration happens after PlayerManager.Add, matching the order in
        // SetPlayerCar.
        if (isPlayer)
        {
            PlayerManager.Instance.SetLocalPlayer(goCar);
            MapManager.Instance.LocalPlayerStartLine = iLine;
        }

        yield return new WaitForFixedUpdate();
    }

    //============================================
    // @breif	: 차 로드 후 실제데이터에 세팅해주는 로직
    //============================================
    private IEnumerator LoadModelsToInit()
    {
        // Race mode is any CurrentRaceMode other than None. It is passed to both the readiness
        // check and the init call.
        bool IsRace = !(GameManager.Instance.CurrentRaceMode == ePlayType.None);

        // Each pass finishes at most one ready controller, then waits a fixed update, so N cars
        // take at least N physics steps. The loop ends only when every queued controller has
        // reported finished.
        while (!m_CarConList.Count.Equals(0))
        {
            for (int i = 0; i < m_CarConList.Count; ++i)
            {
                if (m_CarConList[i].IsDataLoadFinished(IsRace))
                {
                    m_CarConList[i].LoadModelsToInit(IsRace);
                    // The break after RemoveAt keeps the loop from reading shifted indices; the
                    // next pass rescans from 0.
                    m_CarConList.RemoveAt(i);
                    break;
                }
            }
            // 다음 프레임에 체크.
            yield return new WaitForFixedUpdate();
        }

        m_CarConList.Clear();
    }


    //============================================
    // @breif	: 제이트(부품 고유번호)를 Slot순서에 맞게 인덱스를 얻어온다.
    //============================================
    private int GetCarPartsJointIndex(RV3_AICarGroupTable v_AICarGroupTable, int v_Slot)
    {
        // Slots 1 to 9 map to the group's joint columns; any other slot returns 0.
        int JointIndex = 0;
        switch (v_Slot)
        {
            case 1: JointIndex = v_AICarGroupTable.AICarPartsJoint1; break;
            case 2: JointIndex = v_AICarGroupTable.AICarPartsJoint2; break;
            case 3: JointIndex = v_AICarGroupTable.AICarPartsJoint3; break;
            case 4: JointIndex = v_AICarGroupTable.AICarPartsJoint4; break;
            case 5: JointIndex = v_AICarGroupTable.AICarPartsJoint5; break;
            case 6: JointIndex = v_AICarGroupTable.AICarPartsJoint6; break;
            case 7: JointIndex = v_AICarGroupTable.AICarPartsJoint7; break;
            case 8: JointIndex = v_AICarGroupTable.AICarPartsJoint8; break;
            case 9: JointIndex = v_AICarGroupTable.AICarPartsJoint9; break;
        }
        return JointIndex;
    }

    //============================================
    // @breif	: 모든 차 Release
    //============================================
    public void ReleaseCar()
    {
        for (int i = 0; i < carList_.Count; i++)
        {
            // Each body goes back through ResourceManager.ReleaseCarBody rather than being
            // destroyed here.
            ResourceManager.Instance.ReleaseCarBody(carList_[i]);
        }

        // Clearing the local controller makes the visibility checks return true until the next
        // load sets one.
        this.localPlayerCarController_ = null;

        carList_.Clear();
    }





    //============================================
    // @breif	: 레벨정보를 그룹에 세팅한다.
    //============================================
    public void SetRaceItemLevel(int[] Group, ref int[] Levels)
    {
        // Group needs at least three entries. Entry 0 sets the missile items, entry 1 the Dired,
        // Fire and Mine items, and entry 2 the rocket, ice and shock items; all other IDs in
        // Levels are left as they are.
        int m_Level = Group[0];

        Levels[(int)eRaceItemTableID.Missile] = m_Level;
        Levels[(int)eRaceItemTableID.EnemyMissile] = m_Level;
        Levels[(int)eRaceItemTableID.AI_BossMissile] = m_Level;

        m_Level = Group[1];
        Levels[(int)eRaceItemTableID.Dired] = m_Level;
        Levels[(int)eRaceItemTableID.Fire] = m_Level;
        Levels[(int)eRaceItemTableID.Mine] = m_Level;

        m_Level = Group[2];
        Levels[(int)eRaceItemTableID.Rocket] = m_Level;
        Levels[(int)eRaceItemTableID.AI_BossRocket] = m_Level;
        Levels[(int)eRaceItemTableID.HapaliRocket] = m_Level;
        Levels[(int)eRaceItemTableID.IceAttack] = m_Level;
        Levels[(int)eRaceItemTableID.ShockAttack] = m_Level;
    }


    public void ApplyLowShader(GameObject o)
    {
        // A null object is ignored.
        if (o == null)
            return;
        MeshRenderer[] meshes = o.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < meshes.Length; i++)
        {
            // The swap edits sharedMaterials, so every renderer that uses those materials gets the
            // low shader, not only this car.
            for (int j = 0; j < meshes[i].sharedMaterials.Length; j++)
            {
                if (meshes[i].sharedMaterials[j].shader.name.Equals(DefaultCarShader))
                {
                    meshes[i].sharedMaterials[j].shader = LowCarShader;
                }
            }
        }
    }
}
//####################################################################################
