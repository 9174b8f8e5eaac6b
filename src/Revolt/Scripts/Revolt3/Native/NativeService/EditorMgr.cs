/*
 * Native service used in the editor: login reports success at once, the profile getters return
 * null, and the achievement and leaderboard calls do nothing.
 */
using UnityEngine;
using Revolt3;

namespace Revolt3.NativeService
{
    public class EditorMgr : NativeMgr
    {
        public override void Init()
        {
        }

        public override void Logout()
        {
        }

        public override void Login(DelegateBool _callback)
        {
            // The callback runs synchronously, before Login returns, and a null callback would
            // throw.
            _callback.Invoke(true);
        }

        public override Texture2D GetUserImage()
        {
            return null;
        }

        public override string GetUserImageUrl()
        {
            return null;
        }

        public override string GetUserName()
        {
            return null;
        }

        public override void SetAchievementInfo(string _id)
        {
        }

        public override void SetLeaderboardScore(string _id, long _score, bool _add)
        {
        }

        public override void ShowAchievementUI()
        {
        }

        public override void ShowLeaderboardUI()
        {
        }
    }
}
