// Stand-in for Boomlagoon.JSON (JSONObject, JSONArray, JSONValue): parses JSON text and prints it back compact.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Boomlagoon.JSON
{
	internal enum JSONValueType { String, Number, Object, Array, Boolean, Null }

	public class JSONValue
	{
		#region Value
		internal readonly JSONValueType m_Type;
		public string Str { get; private set; }
		public double Number { get; private set; }
		public JSONObject Obj { get; private set; }
		internal JSONArray m_Array;
		internal bool m_Boolean;

		internal JSONValue(JSONValueType _type) { m_Type = _type; }
		internal JSONValue(double _number) { m_Type = JSONValueType.Number; Number = _number; }
		internal JSONValue(bool _boolean) { m_Type = JSONValueType.Boolean; m_Boolean = _boolean; }
		internal JSONValue(JSONObject _obj) { m_Type = _obj == null ? JSONValueType.Null : JSONValueType.Object; Obj = _obj; }
		internal JSONValue(JSONArray _array) { m_Type = _array == null ? JSONValueType.Null : JSONValueType.Array; m_Array = _array; }
		public JSONValue(string _str) { m_Type = _str == null ? JSONValueType.Null : JSONValueType.String; Str = _str; }

		public static implicit operator JSONValue(string _str) { return new JSONValue(_str); }
		public static implicit operator JSONValue(double _number) { return new JSONValue(_number); }
		public static implicit operator JSONValue(JSONObject _obj) { return new JSONValue(_obj); }
		public static implicit operator JSONValue(JSONArray _array) { return new JSONValue(_array); }
		#endregion

		#region Text
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal void Write(StringBuilder _sb)
		{
			switch (m_Type)
			{
				case JSONValueType.String: WriteString(_sb, Str); break;
				case JSONValueType.Number: _sb.Append(Number.ToString("R", CultureInfo.InvariantCulture)); break;
				case JSONValueType.Boolean: _sb.Append(m_Boolean ? "true" : "false"); break;
				case JSONValueType.Object: Obj.Write(_sb); break;
				case JSONValueType.Array: m_Array.Write(_sb); break;
				default: _sb.Append("null"); break;
			}
		}

		internal static void WriteString(StringBuilder _sb, string _str)
		{
			_sb.Append('"');
			foreach (char c in _str)
			{
				switch (c)
				{
					case '"': _sb.Append("\\\""); break;
					case '\\': _sb.Append("\\\\"); break;
					case '\n': _sb.Append("\\n"); break;
					case '\r': _sb.Append("\\r"); break;
					case '\t': _sb.Append("\\t"); break;
					case '\b': _sb.Append("\\b"); break;
					case '\f': _sb.Append("\\f"); break;
					default:
						if (c < ' ') _sb.Append("\\u").Append(((int)c).ToString("x4"));
						else _sb.Append(c);
						break;
				}
			}
			_sb.Append('"');
		}
		#endregion
	}

	public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
	{
		readonly List<KeyValuePair<string, JSONValue>> m_Values = new List<KeyValuePair<string, JSONValue>>();

		#region Members
		public void Add(string _key, JSONValue _value)
		{
			KeyValuePair<string, JSONValue> pair = new KeyValuePair<string, JSONValue>(_key, _value ?? new JSONValue(JSONValueType.Null));
			int i = IndexOf(_key);
			if (i >= 0) m_Values[i] = pair;
			else m_Values.Add(pair);
		}

		public bool ContainsKey(string _key) { return IndexOf(_key) >= 0; }

		// A missing key reads as null, "" for a string, 0 for a number, false for a boolean.
		JSONValue GetValue(string _key)
		{
			int i = IndexOf(_key);
			return i >= 0 ? m_Values[i].Value : null;
		}
		public string GetString(string _key) { JSONValue v = GetValue(_key); return v == null ? string.Empty : v.Str; }
		public double GetNumber(string _key) { JSONValue v = GetValue(_key); return v == null ? 0 : v.Number; }
		public bool GetBoolean(string _key) { JSONValue v = GetValue(_key); return v != null && v.m_Boolean; }
		public JSONObject GetObject(string _key) { return GetValue(_key)?.Obj; }
		public JSONArray GetArray(string _key) { return GetValue(_key)?.m_Array; }

		public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() { return m_Values.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		int IndexOf(string _key)
		{
			for (int i = 0; i < m_Values.Count; ++i) if (m_Values[i].Key == _key) return i;
			return -1;
		}
		#endregion

		#region Text
		// Null when the text is not a JSON object.
		public static JSONObject Parse(string _text)
		{
			return JSONParser.Parse(_text)?.Obj;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal void Write(StringBuilder _sb)
		{
			_sb.Append('{');
			for (int i = 0; i < m_Values.Count; ++i)
			{
				if (i > 0) _sb.Append(',');
				JSONValue.WriteString(_sb, m_Values[i].Key);
				_sb.Append(':');
				m_Values[i].Value.Write(_sb);
			}
			_sb.Append('}');
		}
		#endregion
	}

	public class JSONArray : IEnumerable<JSONValue>
	{
		readonly List<JSONValue> m_Values = new List<JSONValue>();

		#region Members
		public void Add(JSONValue _value) { m_Values.Add(_value ?? new JSONValue(JSONValueType.Null)); }
		public int Length { get { return m_Values.Count; } }

		public JSONValue this[int _index] { get { return m_Values[_index]; } }

		public IEnumerator<JSONValue> GetEnumerator() { return m_Values.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		#endregion

		#region Text
		// Null when the text is not a JSON array.
		public static JSONArray Parse(string _text)
		{
			return JSONParser.Parse(_text)?.m_Array;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		internal void Write(StringBuilder _sb)
		{
			_sb.Append('[');
			for (int i = 0; i < m_Values.Count; ++i)
			{
				if (i > 0) _sb.Append(',');
				m_Values[i].Write(_sb);
			}
			_sb.Append(']');
		}
		#endregion
	}

	// Recursive-descent reader of one JSON value; any syntax error gives null.
	class JSONParser
	{
		readonly string m_Text;
		int m_Pos;

		JSONParser(string _text) { m_Text = _text; }

		internal static JSONValue Parse(string _text)
		{
			if (string.IsNullOrEmpty(_text)) return null;
			JSONParser p = new JSONParser(_text);
			try
			{
				JSONValue v = p.ReadValue();
				p.SkipSpace();
				return p.m_Pos == _text.Length ? v : null;
			}
			catch (FormatException) { return null; }
		}

		void SkipSpace() { while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos])) ++m_Pos; }

		char Peek()
		{
			SkipSpace();
			if (m_Pos >= m_Text.Length) throw new FormatException();
			return m_Text[m_Pos];
		}

		void Expect(char _c)
		{
			if (Peek() != _c) throw new FormatException();
			++m_Pos;
		}

		bool Word(string _word)
		{
			if (string.CompareOrdinal(m_Text, m_Pos, _word, 0, _word.Length) != 0) return false;
			m_Pos += _word.Length;
			return true;
		}

		JSONValue ReadValue()
		{
			char c = Peek();
			switch (c)
			{
				case '{': return new JSONValue(ReadObject());
				case '[': return new JSONValue(ReadArray());
				case '"': return new JSONValue(ReadString());
			}
			if (Word("true")) return new JSONValue(true);
			if (Word("false")) return new JSONValue(false);
			if (Word("null")) return new JSONValue(JSONValueType.Null);
			return new JSONValue(ReadNumber());
		}

		JSONObject ReadObject()
		{
			JSONObject obj = new JSONObject();
			Expect('{');
			if (Peek() == '}') { ++m_Pos; return obj; }
			while (true)
			{
				if (Peek() != '"') throw new FormatException();
				string key = ReadString();
				Expect(':');
				obj.Add(key, ReadValue());
				if (Peek() == ',') { ++m_Pos; continue; }
				Expect('}');
				return obj;
			}
		}

		JSONArray ReadArray()
		{
			JSONArray array = new JSONArray();
			Expect('[');
			if (Peek() == ']') { ++m_Pos; return array; }
			while (true)
			{
				array.Add(ReadValue());
				if (Peek() == ',') { ++m_Pos; continue; }
				Expect(']');
				return array;
			}
		}

		string ReadString()
		{
			Expect('"');
			StringBuilder sb = new StringBuilder();
			while (true)
			{
				if (m_Pos >= m_Text.Length) throw new FormatException();
				char c = m_Text[m_Pos++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (m_Pos >= m_Text.Length) throw new FormatException();
				char e = m_Text[m_Pos++];
				switch (e)
				{
					case '"': case '\\': case '/': sb.Append(e); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'u':
						if (m_Pos + 4 > m_Text.Length) throw new FormatException();
						sb.Append((char)int.Parse(m_Text.Substring(m_Pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
						m_Pos += 4;
						break;
					default: throw new FormatException();
				}
			}
		}

		double ReadNumber()
		{
			int start = m_Pos;
			while (m_Pos < m_Text.Length && "+-0123456789.eE".IndexOf(m_Text[m_Pos]) >= 0) ++m_Pos;
			if (m_Pos == start) throw new FormatException();
			return double.Parse(m_Text.Substring(start, m_Pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
		}
	}
}
