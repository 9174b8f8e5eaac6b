using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3.Race;

namespace Revolt3
{
    /// <summary>
    /// Singleton front for native game services. It owns the achievement and leaderboard caches
    /// that the platform manager reads and writes.
    /// </summary>
    public class NativeServiceMgr : MonoBehaviour
    {
        public enum eLeaderboardType
        {
            RaceDistance,
            Jump,
            PerfectRace,
            Nitro,
            Drift,
            GP_D,
            GP_C,
            GP_B,
            Max
        }

        public static NativeServiceMgr Instance;

        private NativeService.NativeMgr nativeMgr_;
        public Dictionary<string, bool> achievementClearState_ = new Dictionary<string, bool>();
        public Dictionary<string, long> leaderboardScore_ = new Dictionary<string, long>();
        /// <summary>
        /// One leaderboard id per eLeaderboardType, indexed by the enum value. Max only sizes the
        /// array. The entries are not filled in this class.
        /// </summary>
        public string[] leaderboardID_ = new string[(int)eLeaderboardType.Max];

        void Awake()
        {
            Instance = this;
            // GPGMgr is added and initialized here, before any other call can reach nativeMgr_.
            nativeMgr_ = gameObject.AddComponent<NativeService.GPGMgr>();
            nativeMgr_.Init();
            achievementClearState_.Clear();
        }

        void OnDestroy()
        {
            Instance = null;
        }

        /// <summary>
        /// Native Service 로그인
        /// </summary>
        public void Login(DelegateBool _callback)
        {
            nativeMgr_.Login(_callback);
        }

        /// <summary>
        /// Native Service 로그 아웃
        /// </summary>
        public void Logout()
        {
            nativeMgr_.Logout();
        }

        /// <summary>
        /// Native Service 로그인 성공 시 접속한 계정의 프로필 이미지 url을 가져온다.
        /// </summary>
        /// <returns></returns>
        public string GetUserImageUrl()
        {
            return nativeMgr_.GetUserImageUrl();
        }

        /// <summary>
        /// 로그인한 계정의 닉네임을 가져온다
        /// </summary>
        /// <returns></returns>
        public string GetUserName()
        {
            return nativeMgr_.GetUserName();
        }

        /// <summary>
        /// GameServices 업적 UI 창을 연다.
        /// </summary>
        public void ShowAchievement()
        {
            nativeMgr_.ShowAchievementUI();
        }

        /// <summary>
        /// 업적 정보 체크
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_value"></param>
        private void CheckAchievement(int[] _id, int _value)
        {
            Log("achievementClearState_ Count : " + achievementClearState_.Count);

            // An empty cache means the achievements have not been loaded yet, so nothing is
            // reported.
            if (achievementClearState_.Count < 1)
            {
                return;
            }

            // At most one achievement is reported per call: the first id in array order (105
            // first) whose AchieveCount _value reaches and which is not yet cleared. For example,
            // if the value meets 101 and 102 and 102 is already cleared, 101 is reported.
            for (int i = 0; i < _id.Length; ++i)
            {
                RV3_AchieveTable _achieveTable = DataManager.GetRV3_AchieveTable(_id[i]);

                // Achievement ids that the service did not return are skipped.
                if (achievementClearState_.ContainsKey(_achieveTable.AchieveID) == false)
                {
                    continue;
                }

                Log("Check Achieve : " + _achieveTable.ID + ", " + _value + " -> " + _achieveTable.AchieveCount + ", " + achievementClearState_[_achieveTable.AchieveID]);
                if (_value >= _achieveTable.AchieveCount && achievementClearState_[_achieveTable.AchieveID] == false)
                {
                    Log("Set Achievement -> " + _achieveTable.ID + ", "+ _achieveTable.AchieveID);
                    nativeMgr_.SetAchievementInfo(_achieveTable.AchieveID);
                    break;
                }
            }
        }

        /// <summary>
        /// 캠페인 업적 조회
        /// </summary>
        /// <param name="_count"></param>
        public void SetAchieve_Campaign(int _count)
        {
            int[] _id = new int[] { 105, 104, 103, 102, 101 };
            CheckAchievement(_id, _count);
        }

        /// <summary>
        /// 한정모드 업적 조회
        /// </summary>
        /// <param name="_count"></param>
        public void SetAchieve_Limit(int _count)
        {
            int[] _id = new int[] { 205, 204, 203, 202, 201 };
            CheckAchievement(_id, _count);
        }

        /// <summary>
        /// 돈 업적 조회
        /// </summary>
        /// <param name="_count"></param>
        public void SetAchieve_Coin(int _count)
        {
            int[] _id = new int[] { 305, 304, 303, 302, 301 };
            CheckAchievement(_id, _count);
        }


        /// <summary>
        /// 레벨 업적 조회
        /// </summary>
        /// <param name="_level"></param>
        public void SetAchieve_Level(int _level)
        {
            int[] _id = new int[] { 405, 404, 403, 402, 401 };
            CheckAchievement(_id, _level);
        }

        /// <summary>
        /// GP 업적 조회
        /// </summary>
        /// <param name="_count"></param>
        public void SetAchieve_GP(int _count)
        {
            int[] _id = new int[] { 505, 504, 503, 502, 501 };
            CheckAchievement(_id, _count);
        }

        /// <summary>
        /// 자동차 업적 조회
        /// </summary>
        /// <param name="_count"></param>
        public void SetAchieve_Car(int _count)
        {
            int[] _id = new int[] { 605, 604, 603, 602, 601 };
            CheckAchievement(_id, _count);
        }

        /// <summary>
        /// GameServices 리더보드 UI 창을 연다.
        /// </summary>
        public void ShowLeaderboard()
        {
            nativeMgr_.ShowLeaderboardUI();
        }

        /// <summary>
        /// GameServices 에 리더보드 정보를 보낸다
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_score"></param>
        public void SetLeaderboardScore(string _id, long _score)
        {
            // Stores the last known server score used by additive reports, replacing any earlier
            // value.
            if (leaderboardScore_.ContainsKey(_id))
            {
                leaderboardScore_[_id] = _score;
            }
            else
            {
                leaderboardScore_.Add(_id, _score);
            }
        }

        /// <summary>
        /// GameServices에 리더보드 정보를 보낸다
        /// </summary>
        /// <param name="_type"></param>
        /// <param name="_score"></param>
        public void SetLeaderboard(eLeaderboardType _type, int _score)
        {
            // Jump through GP_B, in enum order, are additive: the value is added to the stored
            // total. RaceDistance is sent as given. Reordering the enum changes which boards
            // accumulate.
            bool _add = ((_type >= eLeaderboardType.Jump) && (_type <= eLeaderboardType.GP_B));
            nativeMgr_.SetLeaderboardScore(leaderboardID_[(int)_type], _score, _add);
        }

        /// <summary>
        /// 레이스 정보를 기반으로 리더보드 갱신
        /// </summary>
        /// <param name="_raceInfo"></param>
        public void SetLeaderboard(RaceInfo _raceInfo)
        {
            // All four boards are additive, so each race's sub-records add onto the player's
            // running totals.
            SetLeaderboard(eLeaderboardType.Jump, _raceInfo.SubRecord[1]);
            SetLeaderboard(eLeaderboardType.PerfectRace, _raceInfo.SubRecord[4]);
            SetLeaderboard(eLeaderboardType.Nitro, _raceInfo.SubRecord[5]);
            SetLeaderboard(eLeaderboardType.Drift, _raceInfo.SubRecord[2]);
        }

        private void Log(string _msg)
        {
            Debug.Log("NativeServiceMgr : " + _msg);
        }
    }
}
