/*
 * Keeps two static lists of textures registered during play and releases them on request: atlas
 * textures go through Resources.UnloadAsset, and other textures are either destroyed or unloaded.
 * The lists are created in Awake, so nothing can be registered until this singleton has woken.
 * Each unload pass empties its list.
 */
using UnityEngine;
using Revolt3.Library;

using System.Collections.Generic;

namespace Revolt3
{
    public class ResourceMgr : Singleton<ResourceMgr> {

        private static List<Texture> atlasTex;
        private static List<Texture> textureTex;

        void Awake()
        {
            atlasTex = new List<Texture>();
            textureTex = new List<Texture>();
        }

        public void AddUIAtlasTex(Texture v_Tex)
        {
            // Duplicates are skipped, so a texture is released at most once per unload pass.
            if (atlasTex.Contains(v_Tex))
            {
                return;
            }
            atlasTex.Add(v_Tex);
        }

        public void AddTexture(Texture v_Tex)
        {
            if (textureTex.Contains(v_Tex))
            {
                return;
            }
            textureTex.Add(v_Tex);
        }

        public void UnloadUIAtlas()
        {
            for (int i = 0; i < atlasTex.Count; i++)
            {
                if (atlasTex[i] != null)
                {
                    Resources.UnloadAsset(atlasTex[i]);
                    atlasTex[i] = null;
                }
            }
            atlasTex.Clear();
        }

        public void UnloadTexture()
        {
            for (int i = 0; i < textureTex.Count; i++)
            {
                if (textureTex[i] == null)
                {
                    continue;
                }
                // A texture named exactly "WWW" is destroyed as an object; every other non-null
                // entry is released with Resources.UnloadAsset.
                if ( textureTex[i].name.Equals("WWW") )
                {
                    Destroy(textureTex[i]);
                }
                else
                {
                    Resources.UnloadAsset(textureTex[i]);
                }
            }
            textureTex.Clear();
        }

        public void UnloadAllTexture()
        {
            UnloadUIAtlas();
            UnloadTexture();
        }

    }

}
