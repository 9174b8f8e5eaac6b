/*
 * Records and replays races. It counts physics steps, keeps one ReplaySet per car slot plus a
 * ReplayInfo, writes them with BinaryFormatter under persistent storage, and reads them back into
 * the cars. The fixed-step counter is the shared clock: every recorder stamps itself with
 * fixedCount_ when created, and retire playback compares against it. For that reason ResetUpdate
 * and SetUpdateCheck must frame the recorded race and its replay the same way. PlayReplay saves
 * the sets, tears the race down and switches into replay mode. ReplayLoad reads the sets back and
 * gives each one to the car at the matching start slot.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace Revolt3
{
    using Car;
    using Mode;
    using MyData.Data;
    using Replay;

    public class ReplayMgr : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake and cleared in OnDestroy. Recorder constructors read fixedCount_ through
        /// it.
        /// </summary>
        public static ReplayMgr Ins;

        // Replay
        public bool IsReplayMode_;

        // Record
        public bool Recording_;

        private ReplaySet[] replaySet_;
        private ReplayInfo replayInfo_;
        /// <summary>
        /// Counts FixedUpdate steps while fixedCheck_ is on. It is a ushort, so it wraps to 0 after
        /// 65535 steps.
        /// </summary>
        public ushort fixedCount_;
        private bool fixedCheck_;

        private CampaignMgr.ResultInfo campaignResult_;
        private GPMgr.ResultInfo gpResult_;

        public void OnDestroy()
        {
            Ins = null;
        }

        private void Awake()
        {
            Ins = this;
            IsReplayMode_ = false;
            Recording_ = false;
            // Kept across scene loads, so the sets and the stored results outlive the race scene
            // between saving and replay.
            DontDestroyOnLoad(gameObject);
            fixedCount_ = 0;
        }

        private void FixedUpdate()
        {
            if (IsReplayMode_)
            {
                if (replayInfo_ != null)
                {
                    if (replayInfo_.IsRetire_)
                    {
                        // In replay, the retire happens on the exact step stored while recording.
                        // This works only if the counter advances the same way in both runs.
                        if (fixedCount_ == replayInfo_.RetireCount_)
                        {
                            GameManager.Instance.RaceManager.Retire();
                        }
                    }
                }
            }

            // The comparison runs before the increment, so the count stored by SetRetireInfo is
            // matched at the start of the following step.
            if (fixedCheck_)
            {
                fixedCount_++;
            }
        }

        public void SetUpdateCheck(bool _check)
        {
            fixedCheck_ = _check;
        }

        /// <summary>
        /// 레이스에 진입하면 초기화해준다.
        /// </summary>
        public void ResetUpdate()
        {
            fixedCount_ = 0;
            fixedCheck_ = false;
        }

        /// <summary>
        /// 차의 숫자를 넣어서 기록을 진행할 준비를 시켜준다.
        /// </summary>
        /// <param name="_count"></param>
        public void InitCarCount(int _count)
        {
            replaySet_ = null;
            // One slot more than the count given, so 7 cars make 8 slots. Slots stay null until
            // SetCarInfo fills them.
            replaySet_ = new ReplaySet[_count + 1];

            replayInfo_ = new ReplayInfo();
        }

        /// <summary>
        /// 레이스 시작 전에 초기화해준다.
        /// </summary>
        public void ResetRecording()
        {
            // Needs InitCarCount first. It skips null slots and empties the lists of the others,
            // which stay in place.
            for (int i = 0; i < replaySet_.Length; ++i)
            {
                if (replaySet_[i] == null) continue;
                replaySet_[i].Clear();
            }
            replayInfo_.Reset();
        }

        /// <summary>
        /// 레이스 진입과 레이스 탈출 시 호출해준다
        /// </summary>
        /// <param name="_recording"></param>
        public void SetRecording(bool _recording)
        {
            Recording_ = _recording;
        }

        public void SetCarInfo(ReplaySet _replaySet, int _slot)
        {
            replaySet_[_slot] = _replaySet;
        }

        public void SetRetireInfo()
        {
            // A retire is captured only while recording a live race, never during replay playback.
            if (IsReplayMode_)
            {
                return;
            }

            if (Recording_ == false)
            {
                return;
            }

            replayInfo_.IsRetire_ = true;
            replayInfo_.RetireCount_ = fixedCount_;
        }

        public CarTableData GetCarData(int _slot)
        {
            return replaySet_[_slot].GetCarTableData();
        }

        public int GetAiCarIndex(int _slot)
        {
            return replaySet_[_slot].aiCarIndex_;
        }

        public void PlayReplay()
        {
            // Saving comes first, while the sets and the campaign and GP results are still in
            // place. The steps after it release players, camera, skid marks, cars and terrain
            // objects, then reopen the lobby-to-race screen.
            ReplaySave();
            PlayerManager.Instance.ActivateAll(false);
            IsReplayMode_ = true;
            GameManager.Instance.CurrentRaceMode = ePlayType.None;
            CameraManager.Instance.ChangeCamera(eCameraType.CT_NONE);
            PlayerManager.Instance.Clear();
            Effect.SkidMarkMgr.Instance.Release();
            CarManager.Instance.ReleaseCar();

            MapManager.Instance.DisableTerrainObject();

            UISystem.UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY_TO_RACE, uLobbyToRace.value_);
        }

        public void ReplaySave()
        {
            // Slot 0 decides whether to save. If it has no movement records, nothing is written
            // and the earlier files and stored results stay as they were.
            if (replaySet_[0].moveRec_.Count < 1)
            {
                Debug.Log("Return  : " + replaySet_[0].moveRec_.Count);
                return;
            }

            // The directory depends on the current game mode, stage and race mode, so ReplayLoad
            // finds these files only when those values match at load time.
            string _saveDir = GetFilePath();

            if (Directory.Exists(_saveDir) == false)
            {
                Directory.CreateDirectory(_saveDir);
            }

            Debug.Log("SavePath : " + _saveDir);
            IFormatter _bf = new BinaryFormatter();

            // Info.bin holds the ReplayInfo and each slot i goes to Pos_i.bin, so 3 slots write
            // Pos_0.bin to Pos_2.bin. FileMode.Create overwrites an earlier replay in the same
            // folder.
            Stream _infoStream = new FileStream(Constants.Combine(_saveDir, "Info.bin"), FileMode.Create, FileAccess.Write);
            _bf.Serialize(_infoStream, replayInfo_);
            _infoStream.Close();

            for (int i = 0; i < replaySet_.Length; ++i)
            {
                Stream _posStream = new FileStream(Constants.Combine(_saveDir, "Pos_" + i + ".bin"), FileMode.Create, FileAccess.Write);
                _bf.Serialize(_posStream, replaySet_[i]);
                _posStream.Close();
            }

            // The results are not written to the files. They are copied to fields here and put
            // back at the end of ReplayLoad.
            campaignResult_ = CampaignMgr.Instance.Result;
            gpResult_ = GPMgr.Instance.Result_;
            _bf = null;
            replaySet_.Initialize();
        }

        public void ReplayLoad()
        {
            string _loadDir = GetFilePath();
            Debug.Log("LoadPath : " + _loadDir);
            IFormatter _bf = new BinaryFormatter();

            Stream _infoStream = new FileStream(Constants.Combine(_loadDir, "Info.bin"), FileMode.Open, FileAccess.Read);
            replayInfo_ = _bf.Deserialize(_infoStream) as ReplayInfo;
            _infoStream.Close();

            // Uses the current length of replaySet_, so InitCarCount must set the same slot count
            // as when saving. Each slot i is read from Pos_i.bin.
            for (int i = 0; i < replaySet_.Length; ++i)
            {
                Stream _posStream = new FileStream(Constants.Combine(_loadDir, "Pos_" + i + ".bin"), FileMode.Open, FileAccess.Read);
                replaySet_[i] = _bf.Deserialize(_posStream) as ReplaySet;
                _posStream.Close();
            }

            _bf = null;

            for (int i = 0; i < replaySet_.Length; ++i)
            {
                // Set i goes to the car under start position i, so slot order must match start
                // order.
                MapManager.Instance.GetStartLine().StartTrans(i).GetComponentInChildren<CarController>().SetReplay(replaySet_[i]);
            }

            CampaignMgr.Instance.Result = campaignResult_;
            GPMgr.Instance.Result_ = gpResult_;
        }

        private string GetFilePath()
        {
            // Builds <persistentDataPath>/Replay/<game mode>/<stage ID><race mode>, with no
            // separator between stage and race mode. Any backslashes are turned into forward
            // slashes.
            string _filePath = string.Format("{0}/Replay/{1}/{2}{3}", Application.persistentDataPath, GameManager.Instance.CurrentGameMode, GameManager.Instance.CurrentStageID, GameManager.Instance.CurrentRaceMode).Replace('\\', '/');
            return _filePath;
        }
    }
}
