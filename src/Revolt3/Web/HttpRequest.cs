using System;
using System.Globalization;
using Boomlagoon.JSON;
using UnityEngine;

namespace Revolt3.Web
{
	/// <summary>One game-server request as HttpBase builds it: the path after the server URL and the form fields.</summary>
	public class HttpRequest
	{
		public readonly string path;
		public readonly WWWForm form = new WWWForm();

		public HttpRequest(string _path, params object[] _fields)
		{
			path = _path;

			for (int i = 0; i + 1 < _fields.Length; i += 2)
				form.AddField((string)_fields[i], Text(_fields[i + 1]));
		}

		// Numbers in invariant culture, bools as 1/0, arrays as JSON text.
		static string Text(object _value)
		{
			switch (_value)
			{
				case null: return string.Empty;
				case string s: return s;
				case bool b: return b ? "1" : "0";
				case float f: return f.ToString("R", CultureInfo.InvariantCulture);
				case string[] strings:
				{
					JSONArray array = new JSONArray();
					foreach (string s in strings)
						array.Add(s);
					return array.ToString();
				}
				case SingleParam[] singles:
				{
					JSONArray array = new JSONArray();
					foreach (SingleParam p in singles)
					{
						JSONObject obj = new JSONObject();
						obj.Add("type", p.type);
						obj.Add("value", p.value);
						array.Add(obj);
					}
					return array.ToString();
				}
				default: return Convert.ToString(_value, CultureInfo.InvariantCulture);
			}
		}
	}
}
