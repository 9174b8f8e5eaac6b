// Stand-in for the game's AssetBundleManager (AssetBundles namespace): a bundle that the patch step downloaded is a zip of its
// text assets (<asset>.txt) in BaseDownloadingURL; any other bundle is the folder of the same name, less ".dat", under Resources/.
// Assets load through Resources.Load and levels through the engine's scene loading.
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AssetBundles
{
	public delegate void DelegateAssetBundle(AssetBundleLoadAssetOperation _request);
	public delegate void DelegateAssetBundleParam(AssetBundleLoadAssetOperation _request, params string[] _stringArray);

	public static class AssetBundleManager
	{
		// Where the patch step keeps the files it downloads (version list, string data, manifest, SqliteData.db).
		public static string BaseDownloadingURL { get; private set; }

		// The downloaded files are kept flat in persistentDataPath, where DataManager opens SqliteData.db;
		// the platform folder names only the server side.
		public static void SetSourceAssetBundleDirectory(string _relativePath)
		{
			BaseDownloadingURL = Application.persistentDataPath + "/";
		}

		// There is no manifest to load: bundles are Resources folders.
		public static AssetBundleLoadAssetOperation Initialize() { return null; }

		// Resources folders hold nothing loaded to release.
		public static void UnloadAssetBundle(string _assetBundleName, bool _unloadAllLoadedObjects) { }
		public static void UnloadAssetBundleAll() { }

		public static UnityEngine.Object LoadAsset(string _assetBundleName, string _assetName, Type _type)
		{
			string file = BaseDownloadingURL + _assetBundleName;
			if (BaseDownloadingURL != null && File.Exists(file))
			{
				using ZipArchive zip = ZipFile.OpenRead(file);
				ZipArchiveEntry entry = zip.GetEntry(_assetName + ".txt");
				if (entry == null) return null;
				using var reader = new StreamReader(entry.Open());
				return new TextAsset(reader.ReadToEnd()) { name = _assetName };
			}
			string folder = _assetBundleName.EndsWith(".dat") ? _assetBundleName.Substring(0, _assetBundleName.Length - 4) : _assetBundleName;
			return Resources.Load(folder + "/" + _assetName, _type);
		}

		public static AssetBundleLoadAssetOperation LoadAssetAsync(string _assetBundleName, string _assetName, Type _type)
		{
			return new AssetBundleLoadAssetOperation(LoadAsset(_assetBundleName, _assetName, _type));
		}

		// A level that no scene was registered for loads empty, as the engine does.
		public static AssetBundleLoadOperation LoadLevelAsync(string _assetBundleName, string _levelName, bool _isAdditive)
		{
			return new AssetBundleLoadLevelOperation(SceneManager.LoadSceneAsync(_levelName, _isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single));
		}
	}

	// A load the caller runs as a coroutine until IsDone().
	public abstract class AssetBundleLoadOperation : IEnumerator
	{
		public object Current { get { return null; } }
		public bool MoveNext() { return !IsDone(); }
		public void Reset() { }
		public abstract bool IsDone();
	}

	public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
	{
		readonly AsyncOperation m_Request;
		internal AssetBundleLoadLevelOperation(AsyncOperation _request) { m_Request = _request; }
		public override bool IsDone() { return m_Request.isDone; }
	}

	public class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
	{
		readonly UnityEngine.Object m_Asset;
		internal AssetBundleLoadAssetOperation(UnityEngine.Object _asset) { m_Asset = _asset; }
		public override bool IsDone() { return true; }
		public T GetAsset<T>() where T : UnityEngine.Object { return m_Asset as T; }
	}
}
