using System.IO.Compression;

/// <summary> Unpacks the patch's zip files. </summary>
public static class Zip
{
	/// <summary> Unpacks the zip file _zipPath into the folder _folder, replacing the files it holds. </summary>
	public static void DeCompression(string _zipPath, string _folder)
	{
		ZipFile.ExtractToDirectory(_zipPath, _folder, true);
	}
}
