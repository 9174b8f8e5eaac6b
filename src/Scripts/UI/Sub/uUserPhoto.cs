/*
 * Shows a user's picture in userTexture_. The picture is downloaded from a URL with WWW on a
 * coroutine, and the last result is cached in tex_pic and keyed by picUrl. Set(string) reuses the
 * cached texture when the URL has not changed; otherwise it clears the texture and starts
 * LoadPicture. A finished download is applied only if picUrl still matches, so the newest request
 * wins.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
  namespace UserInfo
  {
    public class uUserPhoto : MonoBehaviour
    {
      [SerializeField] private UISprite Icon = null;
      [SerializeField] private MyUITexture userTexture_ = null;  // UI Texture
      private Texture2D tex_pic = null;
      public string picUrl = null;

      public void Set(Texture2D _Tex)
      {
        userTexture_.mainTexture = _Tex;
      }

      public void SetIcon(string _name)
      {
        if (Icon)
        {
          Icon.spriteName = _name;
        }
      }

      // 페이스북의 경우 이미지 경로가 변하지 않으므로, 다시 호출해도 새로 가져오지 않도록한다.
      public void Set(string _PicUrl)
      {
        // For the same URL as last time, tex_pic is reused. It may still be null while that
        // download is running.
        if (picUrl == _PicUrl)
        {
          userTexture_.mainTexture = tex_pic;
          return;
        }
        else
        {
          tex_pic = null;
          userTexture_.mainTexture = null;
        }

        if (_PicUrl == null)
        {
          return;
        }

        CoroutineMgr.StartCoroutine(LoadPicture(_PicUrl));
      }

      /// <summary>
      /// Clearing picUrl while nothing is loaded makes a running download discard its result, and
      /// lets the next Set with the same URL start over.
      /// </summary>
      public void StopLoadPicture()
      {
        if(tex_pic == null)
        {
          picUrl = string.Empty;
        }
      }  

      public IEnumerator LoadPicture(string _PicUrl)
      {
        // picUrl is recorded before the yield, so a later Set or StopLoadPicture can change it and
        // cause this download's result to be dropped.
        picUrl = _PicUrl;

        if (_PicUrl.Length > 0)
        {
          WWW l_www = new WWW(_PicUrl);
          yield return l_www;

          if (l_www.error != null)
          {
            tex_pic = null;
          }
          else
          {
            if (l_www.isDone && picUrl == _PicUrl)
            {
              tex_pic = l_www.texture;
              userTexture_.mainTexture = tex_pic;
            }
          }
        }
        else
        {
          tex_pic = null;
        }
      }
    }
  }
}
