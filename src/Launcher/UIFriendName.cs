/*
 * Shows a friend's name, photo and nation flag, plus a countdown split across two labels. The flag
 * texture is loaded from an asset bundle in the background. The time is worked out once per Set
 * call; nothing here refreshes it later.
 */
using UnityEngine;


using Revolt3;

using MyData.Data;

namespace Revolt3.UI
{
    public class uFriendName : MonoBehaviour
    {
        public UILabel Label_Title_M;
        public UILabel Label_Title_S;

        public UILabel Label_Name;
        [SerializeField]
        private UISystem.UserInfo.uUserPhoto Photo;
        public MyUITexture Tex_NationFlag;

        public UILabel Label_M;
        public UILabel Label_S;
        /// <summary>
        /// Compared against Time.realtimeSinceStartup, so it holds an end moment on that clock
        /// rather than a duration.
        /// </summary>
        public float EndTime_;
        
        /// <summary>
        /// Tracks which title pair is shown, so SetTimeTitle rewrites the titles only when the mode
        /// changes.
        /// </summary>
        private bool CheckDay;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set(string _PicUrl, string _NationFlag, string _Name, float _RemainTime)
        {
            gameObject.SetActive(true);
            Label_Name.text = _Name;

            if (_NationFlag != null && _NationFlag.Length > 0)
            {
                Tex_NationFlag.gameObject.SetActive(true);
                // The bundle path is the flag prefix followed by the flag code.
                string _strData = Constants.PrefabPath.NationFlag + _NationFlag;

                // When the load completes, the texture is assigned first and the bundle entry is
                // unloaded after.
                StartCoroutine(BundleMgr.Ins.LoadAssetAsync(_strData, (_request) =>
                {
                    Texture _tex = _request.GetAsset<Texture>();
                    Tex_NationFlag.mainTexture = _tex;
                    BundleMgr.UnloadAssetBundle(_strData, false);

                }, typeof(Texture)));
            }
            else
            {
                Tex_NationFlag.gameObject.SetActive(false);
            }

            if (Photo != null)
            {
                Photo.Set(_PicUrl);
            }

            EndTime_ = _RemainTime;
            
            SetTime();
        }

        void SetTime()
        {
            // The remaining time is truncated to whole seconds; a negative value shows 00:00.
            int iTotalSec = (int)(EndTime_ - Time.realtimeSinceStartup);
            if (iTotalSec < 0)
            {
                SetTimeTitle(false);
                Label_M.text = "00";
                Label_S.text = "00";
            }
            else
            {
                // For example, 93784 seconds gives 1 day, 2 hours and 3 minutes. With at least one
                // day the labels show days and hours; otherwise they show hours and minutes.
                int _Day = iTotalSec / 86400;
                int _Hour = iTotalSec / 3600 % 24;
                int _Min = iTotalSec / 60 % 60;

                if (_Day > 0)
                {
                    SetTimeTitle(true);
                    Label_M.text = _Day.ToString("00");
                    Label_S.text = _Hour.ToString("00");
                }
                else
                {
                    SetTimeTitle(false);
                    Label_M.text = _Hour.ToString("00");
                    Label_S.text = _Min.ToString("00");
                }
            }
        }

        void SetTimeTitle(bool _Check)
        {
            if (CheckDay == _Check)
                return;

            CheckDay = _Check;
            if (CheckDay)
            {
                Label_Title_M.text = Constants.STR.TimeD;
                Label_Title_S.text = Constants.STR.TimeH;
            }
            else
            {
                Label_Title_M.text = Constants.STR.TimeH;
                Label_Title_S.text = Constants.STR.TimeM;
            }
        }
    }
}
