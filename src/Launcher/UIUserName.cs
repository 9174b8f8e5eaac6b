/*
 * Shows a player's name, photo and nation flag; the flag is loaded from a bundle path built from
 * the flag code, in the background. For a boss, the boss mark icon is set on the photo before the
 * picture URL is applied.
 */
using UnityEngine;

using Revolt3;

using MyData.Data;

namespace Revolt3.UI
{
    public class uUserName : MonoBehaviour
    {
        public UILabel Label_Name;
        [SerializeField]
        private UISystem.UserInfo.uUserPhoto Photo;
        public MyUITexture Tex_NationFlag;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set(string _PicUrl, string _NationFlag, string _Name, bool _IsBoss = false)
        {
            gameObject.SetActive(true);
            // The name label is optional; a missing one is skipped.
            if (Label_Name)
                Label_Name.text = _Name;

            if (_NationFlag != null && _NationFlag.Length > 0)
            {
                Tex_NationFlag.gameObject.SetActive(true);
                string _strData = Constants.PrefabPath.NationFlag + _NationFlag;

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
                if (_IsBoss)
                {
                    // Set before Photo.Set so the mark is in place when the picture is applied.
                    Photo.SetIcon("icon_boss_mark");
                }

                Photo.Set(_PicUrl);
            }

        }
    }
}
