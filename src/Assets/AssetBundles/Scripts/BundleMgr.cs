/*
 * Wraps AssetBundles.AssetBundleManager in a persistent singleton component that turns logical
 * asset paths into lowercase bundle names ending in ".dat", then loads assets synchronously or as
 * coroutines and unloads bundles. Initialize should be yielded before loading. Asynchronous loads
 * count themselves in BundleLoadCount, and the unload-all request waits for that count to reach
 * zero. Scene loading and car icon loading build on the same calls, with car icons preferring a
 * saved PNG under the user's garage folder.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;

namespace Revolt3 {

    public class BundleMgr : MonoBehaviour {

        /// <summary>
        /// static singleton property
        /// </summary>     
        public static BundleMgr Ins;
        /// <summary>
        /// Number of asynchronous loads in flight; it is raised at the start of each counted
        /// LoadAssetAsync and lowered on every exit path, including when no request is returned.
        /// </summary>
        private int BundleLoadCount = 0;
        void Awake() {
            // First we check if there are any other instances conflicting
            if (Ins != null) { return; }
            // Only the first instance becomes Ins; a later one returns early and is not marked to
            // persist.
            Ins = this;
            // Here we save our singleton instance
            // Furthermore we make sure that we don't destroy between scenes
            DontDestroyOnLoad(gameObject);
        }

        // Initialize the downloading url and AssetBundleManifest object.
        public IEnumerator Initialize() {
            var request = AssetBundles.AssetBundleManager.Initialize();
            // Runs the manager's setup operation as a nested coroutine when one is returned, so a
            // caller yielding Initialize resumes only after that operation ends.
            if (request != null) { yield return StartCoroutine(request); }
        }

        /// <summary>
        /// Builds the same bundle key that the path-based loaders use, so a logical path can be
        /// passed here. Names already ending in ".dat" pass unchanged. Others get ".dat" appended,
        /// are lowercased and have spaces turned into underscores, so "Icons/Red Car" becomes
        /// "icons/red_car.dat".
        /// </summary>
        public static void UnloadAssetBundle(string _AssetBundle, bool _Immediately = false) {
            int strLenght = _AssetBundle.Length;
            bool isConvert = false;
            if (strLenght < 4) {
                isConvert = true;
            } else if (_AssetBundle.Substring(strLenght - 4, 4) != ".dat") {
                isConvert = true;
            }
            if (isConvert) {
                _AssetBundle += ".dat";
                _AssetBundle = _AssetBundle.ToLower();
                _AssetBundle = _AssetBundle.Replace(" ", "_");
            }
            AssetBundles.AssetBundleManager.UnloadAssetBundle(_AssetBundle, _Immediately);
        }

        public static void UnloadAssetBundleAll() {
            if (Ins == null) { return; }
            Ins.AllUnloadAssetBundle();
        }

        private void AllUnloadAssetBundle() {
            StartCoroutine(UnloadAssetBundleAll_Coroutine());
        }

        private IEnumerator UnloadAssetBundleAll_Coroutine() {
            // Waits frame by frame until no counted asynchronous load is running, so bundles are
            // not unloaded under a load in progress.
            while(BundleLoadCount > 0) {
                yield return new WaitForEndOfFrame();
            }
            AssetBundles.AssetBundleManager.UnloadAssetBundleAll();
        }

        /// <summary>
        /// Derives both names from one path. The asset name is the text after the last '/', kept in
        /// its original case, or empty when there is no '/'. For example, "Prefabs/Car Body" gives
        /// asset "Car Body" and bundle "prefabs/car_body.dat". This synchronous path is not counted
        /// in BundleLoadCount.
        /// </summary>
        public UnityEngine.Object LoadAsset(string assetBundleName, Type type = null) {
            string assetName = string.Empty;
            int index = assetBundleName.LastIndexOf('/');
            if (index > -1) {
                assetName = assetBundleName.Substring(index + 1);
            }
            assetBundleName += ".dat";
            assetBundleName = assetBundleName.ToLower();
            assetBundleName = assetBundleName.Replace(" ", "_");
            return LoadAsset(assetBundleName, assetName, type);
        }

        public UnityEngine.Object LoadAsset(string assetBundleName, string assetName, Type type = null) {
            assetBundleName = assetBundleName.ToLower();
            // A null type defaults to GameObject in every asset load method here.
            if (type == null) { type = typeof(GameObject); }
            UnityEngine.Object objAsset = AssetBundles.AssetBundleManager.LoadAsset(assetBundleName, assetName, type);
            return objAsset;
        }

        /// <summary>
        /// Uses the same name derivation as the synchronous path, and the callback receives the
        /// finished load operation itself rather than the asset.
        /// </summary>
        public IEnumerator LoadAssetAsync(string assetBundleName, AssetBundles.DelegateAssetBundle finish, Type type = null) {
            string assetName = string.Empty;
            int index = assetBundleName.LastIndexOf('/');
            if (index > -1) {
                assetName = assetBundleName.Substring(index + 1);
            }
            assetBundleName += ".dat";
            assetBundleName = assetBundleName.Replace(" ", "_");
            BundleLoadCount++;
            assetBundleName = assetBundleName.ToLower();
            float startTime = Time.realtimeSinceStartup;
            if (type == null) { type = typeof(GameObject); }
            AssetBundles.AssetBundleLoadAssetOperation request = AssetBundles.AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, type);
            // A null request means nothing was started; the callback is not invoked in that case.
            if (request == null) {
                BundleLoadCount--;
                yield break;
            }
            yield return StartCoroutine(request);
            while (!request.IsDone()) {
                yield return null;
            }
            if (request == null) {
                float elapsedTime = Time.realtimeSinceStartup - startTime;
                Debug.LogError(assetName + " was not loaded successfully in " + elapsedTime + " seconds");
            }
            BundleLoadCount--;
            if (finish != null) {
                finish(request);
            }
        }

        /// <summary>
        /// Takes an explicit bundle name and asset name. Only the bundle name is lowercased, and
        /// the extra strings are handed to the callback unchanged along with the operation.
        /// </summary>
        public IEnumerator LoadAssetAsync(string assetBundleName, string assetName, AssetBundles.DelegateAssetBundleParam finish, Type type, params string[] _stringArray) {
            BundleLoadCount++;
            assetBundleName = assetBundleName.ToLower();
            float startTime = Time.realtimeSinceStartup;
            if (type == null) { type = typeof(GameObject); }            
            AssetBundles.AssetBundleLoadAssetOperation request = AssetBundles.AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, type);
            if (request == null) {
                BundleLoadCount--;
                yield break;
            }
            yield return StartCoroutine(request);
            while (!request.IsDone()) {
                yield return null;
            }
            if (request == null) {
                float elapsedTime = Time.realtimeSinceStartup - startTime;
                Debug.LogError(assetBundleName + " was not loaded successfully in " + elapsedTime + " seconds");
            }
            BundleLoadCount--;
            if (finish != null) {
                finish(request, _stringArray);
            }
        }

        /// <summary>
        /// Derives the names like the other path-based overloads, but leaves lowercasing and
        /// counting to the overload it yields to, which passes the loaded object to the callback.
        /// </summary>
        public IEnumerator LoadAssetAsync(string assetBundleName, AssetBundles.DelegateObject finish, Type type = null) {
            string assetName = string.Empty;
            int index = assetBundleName.LastIndexOf('/');
            if (index > -1) {
                assetName = assetBundleName.Substring(index + 1);
            }
            assetBundleName += ".dat";
            assetBundleName = assetBundleName.Replace(" ", "_");
            yield return StartCoroutine(LoadAssetAsync(assetBundleName, assetName, finish, type));
        }

        public IEnumerator LoadAssetAsync(string assetBundleName, string assetName, AssetBundles.DelegateObject finish, Type type = null) {
            BundleLoadCount++;
            assetBundleName = assetBundleName.ToLower();
            float startTime = Time.realtimeSinceStartup;
            if (type == null) { type = typeof(GameObject); }
            AssetBundles.AssetBundleLoadAssetOperation request = AssetBundles.AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, type);
            if (request == null) {
                BundleLoadCount--;
                yield break;
            }
            yield return StartCoroutine(request);
            while (!request.IsDone()) {
                yield return null;
            }
            if (request == null) {
                float elapsedTime = Time.realtimeSinceStartup - startTime;
                Debug.LogError(assetName + " was not loaded successfully in " + elapsedTime + " seconds");
            }
            BundleLoadCount--;
            if (finish != null) {
                finish(request.GetAsset<UnityEngine.Object>());
            }
        }

        public IEnumerator LoadScene(string levelName) {
            // The scene bundle name is built from "scenes" and the level name plus ".dat", then
            // lowercased; the scene itself is requested by the unchanged levelName.
            string sceneAssetBundle = AssetBundles.Utility.Combine("scenes", Values.MakeString(levelName, ".dat"));
            sceneAssetBundle = sceneAssetBundle.ToLower();
            
            AssetBundles.AssetBundleLoadOperation request = AssetBundles.AssetBundleManager.LoadLevelAsync(sceneAssetBundle, levelName, false);
            if (request == null) { yield break; }
            yield return StartCoroutine(request);
            // Polls every 0.1 s. Once the scene has loaded, its bundle is unloaded at once,
            // followed by a further short wait before the coroutine ends.
            while (!request.IsDone()) {
                yield return new WaitForSeconds(0.1f);
            }
            AssetBundles.AssetBundleManager.UnloadAssetBundle(sceneAssetBundle, true);
            yield return new WaitForSeconds(0.1f);
        }

        /// <summary>
        /// Uses a PNG saved under persistentDataPath/GARAGE/&lt;user UUID&gt;/ when one exists and
        /// _default is false; otherwise the icon comes from the car icon bundle path.
        /// </summary>
        public void LoadCarIcon(UITexture _texture, string _carBodyIcon, DelegateDefault _callback = null, bool _default = false) {
            string filePath = Values.MakeString(Application.persistentDataPath, "/GARAGE/", GameManager.Instance.UserData.UUID.ToString(), "/", _carBodyIcon, ".png");
            if (File.Exists(filePath) == false || _default) {
                // With a callback, the bundle is loaded asynchronously, the texture is set, the
                // callback runs, and the bundle is unloaded through UnloadAssetBundle, whose name
                // conversion yields the same key the load used. Without a callback, the texture is
                // set synchronously before returning.
                if (_callback != null) {
                    StartCoroutine(LoadAssetAsync(Values.MakeString(Constants.PrefabPath.CarIcon, _carBodyIcon), (_go) => {
                        _texture.mainTexture = _go as Texture;
                        _callback();
                        UnloadAssetBundle(Values.MakeString(Constants.PrefabPath.CarIcon, _carBodyIcon), false);
                    }, typeof(Texture)));
                } else {
                    _texture.mainTexture = LoadAsset(Values.MakeString(Constants.PrefabPath.CarIcon, _carBodyIcon), typeof(Texture)) as Texture;
                }
            } else {
                StartCoroutine(CorLoadCarIcon(_texture, filePath, _callback));
            }
        }

        private IEnumerator CorLoadCarIcon(UITexture _texture, string _filePath, DelegateDefault _callback) {
            WWW _wwwRequest = new WWW("file:///" + _filePath);
            yield return _wwwRequest;
            Texture2D _wwwTex = _wwwRequest.texture;
            _wwwTex.name = "WWW";
            _texture.mainTexture = _wwwTex;
            if (_callback != null) {
                _callback();
            }
        }
    }
}
