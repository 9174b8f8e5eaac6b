// Stand-in for SQLiteKit's SQLiteQuery: one SQL statement stepped row by row, columns read by name.
using System;
using Microsoft.Data.Sqlite;

public class SQLiteQuery
{
	SqliteCommand m_Command;
	SqliteDataReader m_Reader;

	// The column names of the current row; null until a Step() has returned a row, and again after the last one.
	public string[] Names { get; private set; }

	public SQLiteQuery(SQLiteDB _db, string _query) { SetQuery(_db, _query); }

	// Prepares a new statement (after Release()); an empty text prepares nothing.
	public void SetQuery(SQLiteDB _db, string _query)
	{
		Release();
		if (string.IsNullOrEmpty(_query)) return;
		m_Command = _db.m_Connection.CreateCommand();
		m_Command.CommandText = _query;
		m_Command.Prepare();
	}

	// Runs the statement up to its next row: true when there is one.
	public bool Step()
	{
		if (m_Command == null) return false;
		if (m_Reader == null) m_Reader = m_Command.ExecuteReader();
		if (!m_Reader.Read())
		{
			Names = null;
			return false;
		}
		if (Names == null)
		{
			string[] names = new string[m_Reader.FieldCount];
			for (int i = 0; i < names.Length; ++i) names[i] = m_Reader.GetName(i);
			Names = names;
		}
		return true;
	}

	public void Release()
	{
		m_Reader?.Dispose();
		m_Command?.Dispose();
		m_Reader = null;
		m_Command = null;
		Names = null;
	}

	#region Columns of the current row
	// SQLite's storage classes: 1 integer, 2 float, 3 text, 4 blob, 5 null.
	public int GetFieldType(string _name)
	{
		object value = m_Reader.GetValue(m_Reader.GetOrdinal(_name));
		if (value is long) return 1;
		if (value is double) return 2;
		if (value is string) return 3;
		if (value is byte[]) return 4;
		return 5;
	}

	public int GetInteger(string _name)
	{
		int i = m_Reader.GetOrdinal(_name);
		return m_Reader.IsDBNull(i) ? 0 : m_Reader.GetInt32(i);
	}

	public double GetDouble(string _name)
	{
		int i = m_Reader.GetOrdinal(_name);
		return m_Reader.IsDBNull(i) ? 0 : m_Reader.GetDouble(i);
	}

	public string GetString(string _name)
	{
		int i = m_Reader.GetOrdinal(_name);
		return m_Reader.IsDBNull(i) ? null : m_Reader.GetString(i);
	}
	#endregion
}
