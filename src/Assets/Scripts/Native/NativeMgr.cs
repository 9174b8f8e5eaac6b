using GooglePlayGames.BasicApi;
using UnityEngine;

namespace Revolt3.NativeService
{
    /// <summary>
    /// Platform-neutral base for a native game service. NativeServiceMgr adds the concrete
    /// implementation as a component on its own GameObject, calls Init once, and then forwards
    /// every request to it. Implementations are expected to ignore calls made while the player is
    /// not signed in.
    /// </summary>
    public abstract class NativeMgr : MonoBehaviour
    {
        /// <summary>
        /// Native Service 초기화
        /// </summary>
        public abstract void Init();

        /// <summary>
        /// Native Service 로그인
        /// </summary>
        public abstract void Login(DelegateBool _callback);

        /// <summary>
        /// Native Service 로그 아웃
        /// </summary>
        public abstract void Logout();

        /// <summary>
        /// GameServices 업적 UI 창을 연다.
        /// </summary>
        public abstract void ShowAchievementUI();

        /// <summary>
        /// GameServices 리더보드 UI 창을 연다.
        /// </summary>
        public abstract void ShowLeaderboardUI();

        /// <summary>
        /// GameServices 에 달성 체크 정보를 보낸다
        /// </summary>
        /// <param name="_id"></param>
        public abstract void SetAchievementInfo(string _id);

        /// <summary>
        /// GameServices 에 리더보드 정보를 보낸다
        /// </summary>
        /// <param name="_id"></param>
        /// <param name="_score"></param>
        /// <param name="_add"></param>
        public abstract void SetLeaderboardScore(string _id, long _score, bool _add);

        /// <summary>
        /// GameServices 에 로그인한 계정의 프로필 이미지를 가져온다
        /// </summary>
        /// <returns></returns>
		public abstract Texture2D GetUserImage();

        /// <summary>
        /// GameServices 에 로그인한 계정의 프로필 이미지 URL을 가져온다
        /// </summary>
        /// <returns></returns>
        public abstract string GetUserImageUrl();

		/// <summary>
		/// GameServices 에 로그인한 계정의 닉네임을 가져온다  
		/// </summary>
		/// <returns></returns>
		public abstract string GetUserName();
    }
}
