/// <summary> PatchManager's callbacks (UI_Download's handlers); _error is a (int)Constants.ePatchState: 0 Download (ok), 1 LoadError, ... </summary>
public delegate void PatchVersionCheckComplete(int _error, string _ErrorMsg = "");
public delegate void VersionCheckComplete(int _error, int _count, long _totalSize, string _ErrorMsg = "");
public delegate void DownLoadComplete(int _error, int _count, int _totalCount, long _currentSize, long _totalSize, string _ErrorMsg = "");
public delegate void PatchComplete();
