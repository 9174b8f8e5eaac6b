#define NO_DEBUG

#if DEBUG
#define ZZ_DEBUG_LOG
#elif NO_DEBUG
#define NO_ZZ_DEBUG_LOG
#endif

using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using Revolt3;
using MyData.Data;

/// <summary>
/// AssetPack Patch Mangaer
/// </summary>
public class PatchManager : MonoBehaviour
{
	/// <summary>
	/// 패치 관련 정보
	/// </summary>
	public class PathInfo
	{
		public string Path = string.Empty;
		public string Name = string.Empty;
		public string Hash = string.Empty;
		public long Size;
	}

	[SerializeField]
	string PatchUrl;
	string DownloadUrl;

	List<PathInfo> _patchInfoList = new List<PathInfo>();
	public string AppVersion = string.Empty;
    int Highversion;
    int Lowversion;
    int CheckServer;
	long totalSize;
	Dictionary<string, PathInfo> _localPatchInfo = new Dictionary<string, PathInfo>();
	Dictionary<string, PathInfo> downloadedPatchInfo = new Dictionary<string, PathInfo>();
	List<string> _DelPatchInfo = new List<string>();

	string downloaded_version = string.Empty;
    bool IsLoadedSQLData = false;
    bool IsSqliteLoadFailed = false;

	bool isLoadedSQLData
	{
		get { return IsLoadedSQLData; }
		set { IsLoadedSQLData = value; }
	}

	PatchVersionCheckComplete PatchVersionCheckCallback = null;
	VersionCheckComplete VersionCheckCallback = null;
	DownLoadComplete DownLoadCallback = null;
	PatchComplete PatchCompleteCallback = null;

	/// <summary>
	/// 에셋 다운로드를 위한 초기화 작업
	/// </summary>
	void Awake()
	{
        AssetBundleManager.SetSourceAssetBundleDirectory(Utility.GetPlatformName() + "/");
		PatchUrl = Utility.Combine(PatchUrl, "Android");
	}

	/// <summary>
	/// 패치 스타트
	/// </summary>
	public void StarPatch(PatchVersionCheckComplete func0, VersionCheckComplete func1, DownLoadComplete func2, PatchComplete func3)
	{
		PatchVersionCheckCallback = func0;
		VersionCheckCallback = func1;
		DownLoadCallback = func2;
		PatchCompleteCallback = func3;

		loadPatchListLocal();
	}

    private void loadPatchListLocal()
    {
		string l_Path = Utility.Combine(AssetBundleManager.BaseDownloadingURL, "version.dat");

		_localPatchInfo.Clear();

		if (File.Exists(l_Path))
		{
			StreamReader sr = File.OpenText(l_Path);

			while (!sr.EndOfStream)
			{
				string[] lineStr = sr.ReadLine().Split(new char[] { ',' });
				PathInfo info = new PathInfo();
				info.Name = lineStr[0];
				info.Hash = lineStr[1];
				info.Size = long.Parse(lineStr[2]);
				_localPatchInfo.Add(lineStr[0], info);
			}
			sr.Close();
		}

		if (_localPatchInfo.Count > 0)
		{
			downloaded_version = PlayerPrefs.GetString("downloaded_version", string.Empty);
			if (downloaded_version.Length > 0)
			{
				string[] linelist = downloaded_version.Split(new char[] { '\n' });
				for (int i = 0; i < linelist.Length; i++)
				{
					string[] stringList = linelist[i].Split(new char[] { ',' });
					if (stringList.Length < 3)
					{
						continue;
					}

					PathInfo info = new PathInfo();
					info.Name = stringList[0];
					info.Hash = stringList[1];
					info.Size = long.Parse(stringList[2]);
					if (_localPatchInfo.ContainsKey(stringList[0]))
					{
						_localPatchInfo[stringList[0]] = info;
						continue;
					}
					else
						_localPatchInfo.Add(stringList[0], info);
				}
			}
		}
		else
		{
			downloadedPatchInfo.Clear();
			downloaded_version = PlayerPrefs.GetString("downloaded_version", string.Empty);
			if (downloaded_version.Length > 0)
			{
				string[] linelist = downloaded_version.Split(new char[] { '\n' });
				for (int i = 0; i < linelist.Length; i++)
				{
					string[] stringList = linelist[i].Split(new char[] { ',' });
					if (stringList.Length < 3)
						continue;

					PathInfo info = new PathInfo();
					info.Name = stringList[0];
					info.Hash = stringList[1];
					info.Size = long.Parse(stringList[2]);
					downloadedPatchInfo.Add(stringList[0], info);
				}
			}
		}

		StartCoroutine(loadPatchListServer());
	}

	public IEnumerator loadSqliteData()
	{
        IsSqliteLoadFailed = false;
        string l_PlatformName = Utility.GetPlatformName();
        AssetBundleManager.SetSourceAssetBundleDirectory(l_PlatformName + "/");
        string l_SqlitePath = Utility.Combine(AssetBundleManager.BaseDownloadingURL, "SqliteData.db");
        if (!File.Exists(l_SqlitePath))
        {
            if(NetworkManager.Instance.IsLive())
            {
                DownloadUrl = Constants.PatchPathType.Equals(1) ? Utility.Combine(PatchUrl, "Zip1") : Utility.Combine(PatchUrl, "Zip2");
            }
            else
            {
                DownloadUrl = Constants.PatchPathType.Equals(1) ? Utility.Combine(PatchUrl, "Zip1_Alpha") : Utility.Combine(PatchUrl, "Zip2_Alpha");
            }
          
            string l_stringData = Utility.Combine(DownloadUrl, "string.dat");
            WWW wwwstringData = new WWW(l_stringData);
            yield return wwwstringData;
            if (wwwstringData.error != null)
            {
                IsSqliteLoadFailed = true;
                PatchVersionCheckCallback(1, wwwstringData.error);
                yield break;
            }
            if(wwwstringData.isDone)
            {
                string l_stringPath = Utility.Combine(AssetBundleManager.BaseDownloadingURL, "string.dat");
                File.WriteAllBytes(l_stringPath, wwwstringData.bytes);
            }

            string l_PlatformNameData = Utility.Combine(DownloadUrl, l_PlatformName);
            WWW wwwPlatformNameData = new WWW(l_PlatformNameData);
            yield return wwwPlatformNameData;
            if (wwwPlatformNameData.error != null)
            {
                IsSqliteLoadFailed = true;
                PatchVersionCheckCallback(1, wwwPlatformNameData.error);
                yield break;
            }
            if(wwwPlatformNameData.isDone)
            {
                string l_stringPath = Utility.Combine(AssetBundleManager.BaseDownloadingURL, l_PlatformName);
                File.WriteAllBytes(l_stringPath, wwwPlatformNameData.bytes);
            }

            yield return StartCoroutine(BundleMgr.Ins.Initialize());

            string l_SqliteData = Utility.Combine(DownloadUrl, "SqliteData.db");
            WWW wwwSqliteData = new WWW(l_SqliteData);

			yield return wwwSqliteData;
            if (wwwSqliteData.error != null)
            {
                IsSqliteLoadFailed = true;
                PatchVersionCheckCallback(1, wwwSqliteData.error);

				yield break;
            }
            if (wwwSqliteData.isDone)
            {
                File.WriteAllBytes(l_SqlitePath, wwwSqliteData.bytes);
                yield return StartCoroutine(DataManager.SetMyLanguage_Async((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage)));
                isLoadedSQLData = true;
            }
        }
    }

    IEnumerator loadPatchListServer()
    {
		string l_path_version = Utility.Combine(PatchUrl, "path_version.dat");

		Debug.Log("!!! Path address : " + l_path_version);

		WWW www1 = new WWW(l_path_version);

        yield return www1;

        DownloadUrl = PatchUrl;
        _DelPatchInfo.Clear();
        _patchInfoList.Clear();

        if (www1.error != null)
        {
            Debug.Log("!!! Path address : " + l_path_version + " download error !!!! " + www1.error);

            PatchVersionCheckCallback(1, www1.error);

            yield break;
        }

        if (www1.isDone)
        {
            Debug.Log("!!! Path address : " + l_path_version + " download complete !!!!");

            string fileStream = System.Text.Encoding.UTF8.GetString(www1.bytes);

            string[] linelist = fileStream.Split(new char[] { '\n' });

            totalSize = 0;

            for (int i = 0; i < linelist.Length; ++i)
            {
                string line = linelist[i];
                if (string.IsNullOrEmpty(line)) continue;

                if (line.StartsWith(AssetBundles.Utility.VersionType))
                {
                    AppVersion = line.Substring(AssetBundles.Utility.VersionType.Length);

                    string[] str = AppVersion.Split(new char[] { '.' });
                    Highversion = Convert.ToInt32(str[0]);
                    Lowversion = Convert.ToInt32(str[1]);
                }
                
                if (line.StartsWith(AssetBundles.Utility.CheckServerType))
                {
                    string pathtype = line.Substring(AssetBundles.Utility.CheckServerType.Length);

                    CheckServer = Convert.ToInt32(pathtype);
                }
            }

            if(NetworkManager.Instance.IsLive())
            {
                if (CheckServer.Equals(1))
                {
                    // 패치를 하기전 데이터를 본다.
                    yield return StartCoroutine(loadSqliteData());
                    if (IsSqliteLoadFailed)
                        yield break;

                    // 서버에서 불러온 상태에서 strartcoroutine을 넣는건 위험하기 때문에 넣지 않고 개발자가 판단하라고 넘김
                    PatchVersionCheckCallback(4, string.Empty);
                    yield break;
                }

                if (Highversion > Constants.LocalHighVersion)
                {
                    // 패치를 하기전 데이터를 본다.
                    yield return StartCoroutine(loadSqliteData());

                    PatchVersionCheckCallback(2, string.Empty);
                    yield break;
                }
                else if (Highversion.Equals(Constants.LocalHighVersion))
                {
                    if (Lowversion > Constants.LocalLowVersion)
                    {
                        // 패치를 하기전 데이터를 본다.
                        yield return StartCoroutine(loadSqliteData());

                        PatchVersionCheckCallback(3, string.Empty);
                        yield break;
                    }
                }
            }

			PatchVersionCheckCallback(0, string.Empty);
		}
    }

    private void ClearDownLoadVersion()
    {
        PlayerPrefs.SetString("downloaded_version", string.Empty);
    }

	private void SaveDownLoadVersion(string _str)
	{
		if (downloaded_version.Length > 0)
		{
			downloaded_version += '\n' + _str;
		}
		else
		{
			downloaded_version = _str;
		}
		PlayerPrefs.SetString("downloaded_version", downloaded_version);
	}

	/// <summary>
	/// 리스트 출력
	/// </summary>
	public IEnumerator CreateDownLoadList()
    {
        DataManager.CloseDB();
		downloaded_version = string.Empty;

        if (_localPatchInfo.Count == 0)
        {
            if (NetworkManager.Instance.IsLive())
            {
                DownloadUrl = Constants.PatchPathType.Equals(1) ? Utility.Combine(PatchUrl, "Zip1") : Utility.Combine(PatchUrl, "Zip2");
            }
            else
            {
                DownloadUrl = Constants.PatchPathType.Equals(1) ? Utility.Combine(PatchUrl, "Zip1_Alpha") : Utility.Combine(PatchUrl, "Zip2_Alpha");
            }

            if (!isLoadedSQLData)
            {
                string l_StringData = Utility.Combine(DownloadUrl, "string.dat");
                Debug.Log("!!! Path address : " + l_StringData);
                WWW wwwStringData = new WWW(l_StringData);
                yield return wwwStringData;
                if (wwwStringData.error != null)
                {
                    Debug.Log("!!! Path address : " + l_StringData + " download error !!!! " + wwwStringData.error);

                    VersionCheckCallback(1, 0, 0, wwwStringData.error);

                    yield break;
                }
                if (wwwStringData.isDone)
                {
                    Debug.Log("!!! Path address : " + l_StringData + " download complete !!!!");
                    string l_stringPath = Utility.Combine(AssetBundleManager.BaseDownloadingURL, "string.dat");
                    File.WriteAllBytes(l_stringPath, wwwStringData.bytes);
                }

                string l_PlatformName = Utility.GetPlatformName();

                string l_PlatformNameData = Utility.Combine(DownloadUrl, l_PlatformName);
                Debug.Log("!!! Path address : " + l_PlatformNameData);
                WWW wwwPlatformNameData = new WWW(l_PlatformNameData);
                yield return wwwPlatformNameData;
                if (wwwPlatformNameData.error != null)
                {
                    Debug.Log("!!! Path address : " + l_PlatformNameData + " download error !!!! " + wwwPlatformNameData.error);
                    PatchVersionCheckCallback(1, wwwPlatformNameData.error);
                    yield break;
                }
                if (wwwPlatformNameData.isDone)
                {
                    Debug.Log("!!! Path address : " + l_PlatformNameData + " download complete !!!!");
                    string l_stringPath = Utility.Combine(AssetBundleManager.BaseDownloadingURL, l_PlatformName);
                    File.WriteAllBytes(l_stringPath, wwwPlatformNameData.bytes);
                }

                yield return StartCoroutine(BundleMgr.Ins.Initialize());

                string l_SqliteData = Utility.Combine(DownloadUrl, "SqliteData.db");
                WWW wwwSqliteData = new WWW(l_SqliteData);
                Debug.Log("!!! Path address : " + l_SqliteData);
                yield return wwwSqliteData;
                if (wwwSqliteData.error != null)
                {
                    Debug.Log("!!! Path address : " + l_SqliteData + " download error !!!! " + wwwSqliteData.error);

                    VersionCheckCallback(1, 0, 0, wwwSqliteData.error);

                    yield break;
                }
                if (wwwSqliteData.isDone)
                {
                    Debug.Log("!!! Path address : " + l_SqliteData + " download complete !!!! ");
                    File.WriteAllBytes(Utility.Combine(AssetBundles.AssetBundleManager.BaseDownloadingURL, "SqliteData.db"), wwwSqliteData.bytes);
                    yield return StartCoroutine(DataManager.SetMyLanguage_Async((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage)));

                    isLoadedSQLData = true;
                }
            }

            string l_version = Utility.Combine(DownloadUrl, "ZipList.dat");
            Debug.Log("!!! Path address : " + l_version);

            WWW www = new WWW(l_version);

            yield return www;

            if (www.error != null)
            {
                Debug.Log("!!! Path address : " + l_version + " download error !!!! " + www.error);

                VersionCheckCallback(1, 0, 0, www.error);

                yield break;
            }
            if (www.isDone)
            {
                Debug.Log("!!! Path address : " + l_version + " download complete !!!! ");

                string fileStream = System.Text.Encoding.UTF8.GetString(www.bytes);

                string[] linelist = fileStream.Split(new char[] { '\n' });

                char[] seperater = new char[] { ',', '\r' };

                totalSize = 0;

                for (int i = 0; i < linelist.Length; ++i)
                {
                    string line = linelist[i];
                    if (string.IsNullOrEmpty(line)) continue;

                    string[] stringList = line.Split(seperater);

                    if (stringList.Length == 0) continue;

                    PathInfo info = new PathInfo();
                    //서버에서 zip 포함 경로 + 파일명 으로 넘어옴.. 단 / 는 '_' 으로 바꿔준다.

                    stringList[0] = stringList[0].Trim();
                    stringList[0] = stringList[0].Replace("/", "_");
                    info.Path = Utility.Combine(AssetBundleManager.BaseDownloadingURL, stringList[0]);
                    info.Name = stringList[0];
                    if (stringList.Length > 2 && stringList[2].Length > 0)
                    {
                        info.Hash = stringList[1];
                        info.Size = long.Parse(stringList[2]);
                    }
                    else
                    {
                        info.Hash = "0";
                        info.Size = long.Parse(stringList[1]);
                    }

                    if (downloadedPatchInfo.ContainsKey(info.Name))
                    {
                        PathInfo l_PathInfo = downloadedPatchInfo[info.Name];
                        if (l_PathInfo.Hash.Equals(info.Hash) && l_PathInfo.Size.Equals(info.Size))
                        {
                            // 이제 다운로드 리스트로 받자
                            SaveDownLoadVersion(info.Name + "," + info.Hash + "," + info.Size);
                            continue;
                        }
                    }
                    _patchInfoList.Add(info);
                    totalSize += info.Size;
                }

                Debug.Log("!!! VersionCheckCallback");

                VersionCheckCallback(0, _patchInfoList.Count, totalSize, string.Empty);
            }
        }
        else
        {
            if (NetworkManager.Instance.IsLive())
            {
                DownloadUrl = Constants.PatchPathType.Equals(1) ? Utility.Combine(PatchUrl, "1") : Utility.Combine(PatchUrl, "2");
            }
            else
            {
                DownloadUrl = Constants.PatchPathType.Equals(1) ? Utility.Combine(PatchUrl, "1_Alpha") : Utility.Combine(PatchUrl, "2_Alpha");
            }
            string l_version = Utility.Combine(DownloadUrl, "version.dat");
            Debug.Log("!!! Path address2 : " + l_version);

            WWW www = new WWW(l_version);

            yield return www;

            if (www.error != null)
            {
                Debug.Log("!!! Path address2 : " + l_version + " download error !!!! " + www.error);

                VersionCheckCallback(1, 0, 0, www.error);

                yield break;
            }
            if (www.isDone)
            {
                Debug.Log("!!! Path address2 : " + l_version + " download complete !!!! ");

                string fileStream = System.Text.Encoding.UTF8.GetString(www.bytes);

                string[] linelist = fileStream.Split(new char[] { '\n' });

                char[] seperater = new char[] { ',', '\r' };

                totalSize = 0;

                for (int i = 0; i < linelist.Length; ++i)
                {
                    string line = linelist[i];
                    if (string.IsNullOrEmpty(line))
                        continue;

                    string[] stringList = line.Split(seperater);

                    if (stringList.Length.Equals(0))
                        continue;

                    PathInfo info = new PathInfo();

                    stringList[0] = stringList[0].Trim();
                    info.Path = Utility.Combine(AssetBundleManager.BaseDownloadingURL, stringList[0]);
                    info.Name = stringList[0];
                    info.Hash = stringList[1];
                    info.Size = long.Parse(stringList[2]);

                    _DelPatchInfo.Add(stringList[0]);

                    if (_localPatchInfo.ContainsKey(info.Name))
                    {
                        if (!_localPatchInfo[info.Name].Hash.Equals(info.Hash))
                        {
                            Debug.Log("patch1 " + info.Name + " : Hash = " + info.Hash);
                            Debug.Log("patch2 " + _localPatchInfo[info.Name].Name + " : Hash = " + _localPatchInfo[info.Name].Hash);

                            if (info.Name.Contains("SqliteData.db"))
                            {
                                // 스트링팩 받고
                                string l_StringData = Utility.Combine(DownloadUrl, "string.dat");
                                Debug.Log("!!! Path address2 : " + l_StringData);
                                WWW wwwStringData = new WWW(l_StringData);
                                yield return wwwStringData;
                                if (wwwStringData.error != null)
                                {
                                    Debug.Log("!!! Path address2 : " + l_StringData + " download error !!!! " + wwwStringData.error);

                                    VersionCheckCallback(1, 0, 0, wwwStringData.error);

                                    yield break;
                                }
                                if (wwwStringData.isDone)
                                {
                                    Debug.Log("!!! Path address2 : " + l_StringData + " download complete !!!! ");
                                    File.WriteAllBytes(Utility.Combine(AssetBundles.AssetBundleManager.BaseDownloadingURL, "string.dat"), wwwStringData.bytes);
                                }

                                string l_PlatformName = Utility.GetPlatformName();

                                string l_PlatformNameData = Utility.Combine(DownloadUrl, l_PlatformName);
                                Debug.Log("!!! Path address2 : " + l_PlatformNameData);
                                WWW wwwPlatformNameData = new WWW(l_PlatformNameData);
                                yield return wwwPlatformNameData;
                                if (wwwPlatformNameData.error != null)
                                {
                                    Debug.Log("!!! Path address2 : " + l_PlatformNameData + " download error !!!! " + wwwPlatformNameData.error);
                                    PatchVersionCheckCallback(1, wwwPlatformNameData.error);
                                    yield break;
                                }
                                if (wwwPlatformNameData.isDone)
                                {
                                    Debug.Log("!!! Path address2 : " + l_PlatformNameData + " download complete !!!! ");
                                    string l_stringPath = Utility.Combine(AssetBundleManager.BaseDownloadingURL, l_PlatformName);
                                    File.WriteAllBytes(l_stringPath, wwwPlatformNameData.bytes);
                                }
                                yield return StartCoroutine(BundleMgr.Ins.Initialize());

                                string l_SqliteData = Utility.Combine(DownloadUrl, "SqliteData.db");

                                Debug.Log("!!! Path address2 : " + l_SqliteData);

                                WWW wwwSqliteData = new WWW(l_SqliteData);
                                yield return wwwSqliteData;
                                if (wwwSqliteData.error != null)
                                {
                                    Debug.Log("!!! Path address2 : " + l_SqliteData + " download error !!!! " + wwwSqliteData.error);

                                    VersionCheckCallback(1, 0, 0, wwwSqliteData.error);

                                    yield break;
                                }
                                if (wwwSqliteData.isDone)
                                {
                                    // 데이터 베이스 받고
                                    // 스트링 받고
                                    // 로컬에 쓰기
                                    _localPatchInfo[info.Name] = info;
                                    Debug.Log("!!! Path address2 : " + l_SqliteData + " download complete !!!! ");
                                    File.WriteAllBytes(Utility.Combine(AssetBundles.AssetBundleManager.BaseDownloadingURL, "SqliteData.db"), wwwSqliteData.bytes);
                                    yield return StartCoroutine(DataManager.SetMyLanguage_Async((SystemLanguage)PlayerPrefs.GetInt(Constants.PlayerPrefs.MyLanguage, (int)Application.systemLanguage)));

                                    // 이제 다운로드 리스트로 받자
                                    SaveDownLoadVersion(info.Name + "," + info.Hash + "," + info.Size);
                                    isLoadedSQLData = true;
                                }
                            }
                            else
                            {
                                _patchInfoList.Add(info);
                                totalSize += info.Size;
                            }
                        }
                    }
                    else
                    {
                        _patchInfoList.Add(info);
                        totalSize += info.Size;
                    }
                }

                IEnumerator<KeyValuePair<string, PathInfo>> _pair = _localPatchInfo.GetEnumerator();
                while (_pair.MoveNext())
                {
                    bool l_Check = false;
                    for (int i = 0; i < _DelPatchInfo.Count; i++)
                    {
                        if (_DelPatchInfo[i].Equals(_pair.Current.Value.Name))
                        {
                            l_Check = true;
                            break;
                        }
                    }

                    if (!l_Check)
                    {
                        string path = Utility.Combine(AssetBundleManager.BaseDownloadingURL, _pair.Current.Value.Name);

                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                }
                Debug.Log("!!!2 VersionCheckCallback");

                VersionCheckCallback(0, _patchInfoList.Count, totalSize, string.Empty);
            }
        }
    }

	public void StartDownload()
	{
		DownLoadCallback(0, 0, _patchInfoList.Count, 0, totalSize, string.Empty);
		StartCoroutine("downloadGameData");
	}

	IEnumerator downloadGameData()
	{
		int count = 0;
		long currentSize = 0;

        isLoadedSQLData = true;

        for (int i = 0; i < _patchInfoList.Count; ++i)
		{
			PathInfo patchInfo = _patchInfoList[i];
            string l_name = patchInfo.Name.Trim();
			string path = Utility.Combine(DownloadUrl, l_name);

			WWW www = new WWW(path);

			while (www.isDone == false && www.error == null)
			{
				long l_currentSize = currentSize + (long)(patchInfo.Size * www.progress);
				
				DownLoadCallback(0, count, _patchInfoList.Count, l_currentSize, totalSize, string.Empty);

				// 0.5초마다 전송 상황을 다운로드 매니저에서 보여준다.
				yield return new WaitForSeconds(0.5f); 
			}
			yield return www;

			if (www.error != null)
			{
				Debug.Log("Download ERROR : " + path);
				DownLoadCallback(1, count, _patchInfoList.Count, currentSize, totalSize, www.error);
				yield break;
			}

			if (www.isDone)
			{
				++count;
				var l_PatchDirectory = GetDirectory(patchInfo.Path);
				if (!Directory.Exists(l_PatchDirectory))
				{
					Directory.CreateDirectory(l_PatchDirectory);
				}

				File.WriteAllBytes(patchInfo.Path, www.bytes);

                if (_localPatchInfo.Count > 0)
                    _localPatchInfo[patchInfo.Name] = patchInfo;
                else
                {
                    Zip.DeCompression(patchInfo.Path, l_PatchDirectory);
                    File.Delete(patchInfo.Path);
                }

				// 로드 성공하면 다운로드 리스트에 인스턴스 추가
				SaveDownLoadVersion(patchInfo.Name + "," + patchInfo.Hash + "," + patchInfo.Size);
				currentSize += patchInfo.Size;
				
                DownLoadCallback(0, count, _patchInfoList.Count, currentSize, totalSize, string.Empty);
			}
		}

		CheckWriteVersionFile();
        ClearDownLoadVersion();
        PatchCompleteCallback();
	}

	/// <summary>
	/// 로컬파이 버전파일이 서버 버전과 다를때 로컬 버전파일을 수정 해준다.
	/// </summary>
	public void CheckWriteVersionFile()
	{
		if (_localPatchInfo.Count > 0 && isLoadedSQLData)
		{
			string l_Path = Utility.Combine(AssetBundleManager.BaseDownloadingURL, "version.dat");

			FileStream fileStream = File.Create(l_Path);
			StreamWriter sw = new StreamWriter(fileStream);

			IEnumerator<KeyValuePair<string, PathInfo>> _pair = _localPatchInfo.GetEnumerator();
			while (_pair.MoveNext())
			{
				sw.WriteLine(_pair.Current.Value.Name + "," + _pair.Current.Value.Hash + "," + _pair.Current.Value.Size);
			}

			sw.Close();
			fileStream.Close();
		}
	}

	string GetDirectory(string v_Path)
	{
		int l_index = v_Path.LastIndexOf('/');
		string l_patch = v_Path.Substring(0, l_index);

		return l_patch;
	}
}
