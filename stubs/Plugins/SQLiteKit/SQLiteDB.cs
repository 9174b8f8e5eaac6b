// Stand-in for SQLiteKit's SQLiteDB: one SQLite database file, opened through Microsoft.Data.Sqlite.
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
	internal SqliteConnection m_Connection;

	// Opens (or creates, as sqlite3_open does) the file; throws when it cannot.
	public void Open(string _path)
	{
		Close();
		SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder { DataSource = _path, Pooling = false };
		m_Connection = new SqliteConnection(builder.ToString());
		m_Connection.Open();
	}

	public void Close()
	{
		if (m_Connection == null) return;
		m_Connection.Dispose();
		m_Connection = null;
	}
}
