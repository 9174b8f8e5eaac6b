// Stand-in for the game's patch file server: what PatchManager downloads, built from the game data at start.
// Under /Android/: path_version.dat (app version, server check), and for the live patch path (PatchPathType 1)
// Zip1/ (first install: string.dat, the platform manifest, SqliteData.db, ZipList.dat and the zip it lists, which
// holds version.dat) and 1/ (later starts: version.dat and the files it lists).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;

namespace Revolt3.GameServer
{
	public sealed class PatchFiles
	{
		const string Platform = "Android";
		// Constants.LocalHighVersion.LocalLowVersion of this build; 0 = the server is not under maintenance.
		const string PathVersion = "version : 1.0\nCheckServer : 0\n";
		const string PackName = "Android.zip";

		readonly Dictionary<string, byte[]> m_Files = new Dictionary<string, byte[]>();

		/// <summary>The built game DB, for the game server's own reads.</summary>
		public string DbPath { get; }

		public PatchFiles(string _dataFolder)
		{
			string[] sql = new[] { Path.Combine(_dataFolder, "schema.sql") }
				.Concat(Directory.GetFiles(_dataFolder, "*.sql").Where(f => Path.GetFileName(f) != "schema.sql").OrderBy(f => f, System.StringComparer.Ordinal)).ToArray();
			string[] texts = Directory.GetFiles(Path.Combine(_dataFolder, "String"), "*.txt").OrderBy(f => f, System.StringComparer.Ordinal).ToArray();
			DbPath = BuildDb(sql);

			var files = new List<(string name, byte[] bytes, string hash)>
			{
				("string.dat", Bundle(texts), Hash(texts)),
				(Platform, Encoding.UTF8.GetBytes("string.dat\n"), Hash(new string[0])),
				("SqliteData.db", File.ReadAllBytes(DbPath), Hash(sql)),
			};
			var version = new StringBuilder();
			foreach (var (name, bytes, hash) in files)
			{
				version.Append(name).Append(',').Append(hash).Append(',').Append(bytes.Length).Append('\n');
				m_Files["Zip1/" + name] = m_Files["1/" + name] = bytes;
			}
			byte[] versionFile = Encoding.UTF8.GetBytes(version.ToString());
			m_Files["1/version.dat"] = versionFile;
			byte[] pack = Zip(new[] { ("version.dat", versionFile) });
			m_Files["Zip1/" + PackName] = pack;
			m_Files["Zip1/ZipList.dat"] = Encoding.UTF8.GetBytes(PackName + "," + HashBytes(versionFile) + "," + pack.Length + "\n");
			m_Files["path_version.dat"] = Encoding.UTF8.GetBytes(PathVersion);
		}

		/// <summary>The file at a URL path, or null.</summary>
		public byte[] Get(string _path)
		{
			string prefix = "/" + Platform + "/";
			return _path.StartsWith(prefix) && m_Files.TryGetValue(_path.Substring(prefix.Length), out byte[] bytes) ? bytes : null;
		}

		static string BuildDb(string[] _sql)
		{
			string path = Path.Combine(Path.GetTempPath(), "revolt3-server-" + Path.GetRandomFileName() + ".db");
			using (var connection = new SqliteConnection("Data Source=" + path + ";Pooling=False"))
			{
				connection.Open();
				using SqliteTransaction transaction = connection.BeginTransaction();
				foreach (string file in _sql)
				{
					using SqliteCommand command = connection.CreateCommand();
					command.CommandText = File.ReadAllText(file);
					command.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			return path;
		}

		// A downloaded bundle is a zip of its text assets.
		static byte[] Bundle(string[] _texts)
		{
			return Zip(_texts.Select(f => (Path.GetFileName(f), File.ReadAllBytes(f))));
		}

		static byte[] Zip(IEnumerable<(string name, byte[] bytes)> _entries)
		{
			using var stream = new MemoryStream();
			using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
				foreach (var (name, bytes) in _entries)
					using (Stream entry = zip.CreateEntry(name).Open()) entry.Write(bytes, 0, bytes.Length);
			return stream.ToArray();
		}

		// A file's version is the hash of the sources it is built from, so an unchanged source is not downloaded again.
		static string Hash(string[] _sources)
		{
			using var md5 = MD5.Create();
			foreach (string f in _sources)
			{
				byte[] bytes = File.ReadAllBytes(f);
				md5.TransformBlock(bytes, 0, bytes.Length, null, 0);
			}
			md5.TransformFinalBlock(new byte[0], 0, 0);
			return System.Convert.ToHexString(md5.Hash).ToLowerInvariant();
		}

		static string HashBytes(byte[] _bytes) { return System.Convert.ToHexString(MD5.HashData(_bytes)).ToLowerInvariant(); }
	}
}
