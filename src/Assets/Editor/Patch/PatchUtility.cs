/*
 * Holds static helpers for asset bundles: joining path pieces with forward slashes, mapping the
 * running platform to a bundle folder name, and rebinding materials to shaders looked up by name.
 * The object and transform overloads of ResetShader both pass each material's shader through the
 * single-shader overload. That overload keeps the old shader whenever the lookup fails.
 */
namespace AssetBundles
{
	using UnityEngine;
	using System;

	public class Utility
	{

		public const string AssetBundlesOutputPath = "AssetBundles";

        public static string PathType = "Path : ";
        public static string VersionType = "version : ";
        public static string CheckServerType = "CheckServer : ";

		/// <summary>
		/// Gets the name of the platform.
		/// </summary>
		/// <value>The name of the platform.</value>
		public static string GetPlatformName()
		{
			return GetPlatformForAssetBundles(Application.platform);
		}

		public static string Combine(string v_str1, string v_str2)
		{
			// An empty first part returns the second part unchanged. A slash is added only when
			// the first part lacks a trailing one, so ("a/","b") and ("a","b") both give "a/b".
			if (v_str1.Length == 0)
				v_str1 = v_str2;
			else if (v_str1[v_str1.Length - 1] == '/')
				v_str1 = Values.MakeString(v_str1, v_str2);
			else
				v_str1 = Values.MakeString(v_str1, "/", v_str2);

			// Backslashes in either part are turned into forward slashes, so ("a\\b","c") gives
			// "a/b/c".
			v_str1 = v_str1.Replace("\\", "/");

			return v_str1;
		}
        
		public static string Combine(params string[] _stringArray)
		{
			// Starting from an empty string means the first segment is taken as is, with no
			// leading slash: ("x","y","z") gives "x/y/z".
			string l_string = string.Empty;
			for (int i = 0; i < _stringArray.Length; i++)
			{
				l_string = Combine(l_string, _stringArray[i]);
			}

			return l_string;
		}
        
		public static string GetPlatformForAssetBundles(RuntimePlatform platform)
		{
			switch (platform)
			{
				case RuntimePlatform.Android:
					return "Android";
				case RuntimePlatform.IPhonePlayer:
					return "iOS";
				case RuntimePlatform.WebGLPlayer:
					return "WebGL";
				case RuntimePlatform.WindowsWebPlayer:
				case RuntimePlatform.OSXWebPlayer:
					return "WebPlayer";
				case RuntimePlatform.WindowsPlayer:
					return "Windows";
				case RuntimePlatform.OSXPlayer:
					return "OSX";
				// Any platform not listed here, such as the editor, yields null.
				default:
					return null;
			}
		}

        public static void ResetShader(ref UnityEngine.Object target)
        {
            if (target == null)
                return;


            // The types are compared exactly, so subclasses match no branch. ProceduralMaterial
            // derives from Material, which is why it needs its own check.
            if (target.GetType() == typeof(UnityEngine.GameObject))
            {
                UnityEngine.GameObject game = target as UnityEngine.GameObject;

                ResetShader(game.transform);
            }
            else if (target.GetType() == typeof(UnityEngine.ProceduralMaterial))
            {
                UnityEngine.ProceduralMaterial game = target as UnityEngine.ProceduralMaterial;

                game.shader = ResetShader(game.shader);
            }
            else if (target.GetType() == typeof(UnityEngine.Material))
            {
                UnityEngine.Material game = target as UnityEngine.Material;

                game.shader = ResetShader(game.shader);
            }
        }
        
        public static UnityEngine.Shader ResetShader(UnityEngine.Shader _shader)
        {
            var l_shaderName = _shader.name;

            // The shader is looked up again by its own name. The original is returned if nothing
            // is found or the match is the internal error shader.
            var l_shader = UnityEngine.Shader.Find(l_shaderName);

            if (l_shader == null)
            {
                Debug.LogError("!!! ResetShader : Not Find Shader : name = " + l_shaderName);
                return _shader;
            }

            if (l_shader.name.Contains("InternalErrorShader"))
            {
                Debug.LogError("!!! ResetShader : InternalErrorShader : name = " + l_shaderName);
                return _shader;
            }
            return l_shader;
        }

        public static void ResetShader(UnityEngine.Transform v_Obj)
        {
            // Passing true includes inactive children. Null renderers and empty material slots are
            // skipped below.
            UnityEngine.Renderer[] l_Renderes = v_Obj.GetComponentsInChildren<UnityEngine.Renderer>(true);
            for (int i = 0; i < l_Renderes.Length; i++)
            {
                if (l_Renderes[i] == null)
                    continue;

                for (int j = 0; j < l_Renderes[i].sharedMaterials.Length; j++)
                {
                    if (l_Renderes[i].sharedMaterials[j] == null)
                        continue;

                    l_Renderes[i].sharedMaterials[j].shader = AssetBundles.Utility.ResetShader(l_Renderes[i].sharedMaterials[j].shader);
                }
            }
        }
    }
}
