using System;
using System.Collections;
using System.Diagnostics;
using Boomlagoon.JSON;
using Revolt3.Web;
using UnityEngine;

public delegate void ErrorNet(int _error, string _desc);
public delegate void Loading(bool _show);

/// <summary>
/// Sends game-server requests: POST &lt;url&gt;/&lt;path&gt; with the request's form fields (plus "accesstoken" once
/// logged in) through WWW in a coroutine. The answer is a JSON object {"err": code, ...payload}; its err and the
/// object go to the Listener. With no answer: 1 (connection failed), 3 (HTTP error or no JSON), 4 (time out).
/// </summary>
public class HttpController : MonoBehaviour
{
	const int CONNECT_FAIL = 1;
	const int HTTP_ERROR = 3;
	const int TIME_OUT = 4;

	public static HttpController Instance { get; private set; }

	public ErrorNet ErrorCallback;
	public Loading ShowLoading;

	static string accesstoken_ = string.Empty;
	string url_ = string.Empty;
	float timeout_;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>_timeout: seconds of real time to wait for an answer (0 = no limit of ours).</summary>
	public void Initialize(string _url, string _urlKey, float _timeout)
	{
		url_ = (_url ?? string.Empty).TrimEnd('/');
		timeout_ = _timeout;
	}

	public static void SetAccesstoken(string _accesstoken)
	{
		accesstoken_ = _accesstoken ?? string.Empty;
	}

	/// <summary>Log-in: POST &lt;url&gt;/Connect with id, pid, pw, device_id.</summary>
	public void Connect(string _id, string _pid, string _pw, string _deviceId, Action<int, JSONObject> _callback)
	{
		HttpRequest request = new HttpRequest("Connect", "id", _id, "pid", _pid, "pw", _pw, "device_id", _deviceId);
		Send(request, new Listener(_callback), false);
	}

	public void Send(HttpRequest _request, Listener _listener, bool _showLoading)
	{
		Send(string.Empty, accesstoken_, _request, _listener, _showLoading);
	}

	/// <summary>_url: another server URL (empty = ours); _accesstoken: sent instead of the one set.</summary>
	public void Send(string _url, string _accesstoken, HttpRequest _request, Listener _listener, bool _showLoading)
	{
		StartCoroutine(Request(string.IsNullOrEmpty(_url) ? url_ : _url.TrimEnd('/'), _accesstoken, _request, _listener, _showLoading));
	}

	IEnumerator Request(string _url, string _accesstoken, HttpRequest _request, Listener _listener, bool _showLoading)
	{
		if (_showLoading && ShowLoading != null)
			ShowLoading(true);

		if (!string.IsNullOrEmpty(_accesstoken))
			_request.form.AddField("accesstoken", _accesstoken);

		WWW www = new WWW(_url + "/" + _request.path, _request.form);
		Stopwatch watch = Stopwatch.StartNew();

		while (!www.isDone && (timeout_ <= 0f || watch.Elapsed.TotalSeconds < timeout_))
			yield return null;

		int err = 0;
		string desc = null;
		JSONObject json = null;

		if (!www.isDone)
		{
			err = TIME_OUT;
			desc = "time out: " + www.url;
		}
		else if (!string.IsNullOrEmpty(www.error))
		{
			err = www.responseHeaders.Count == 0 ? CONNECT_FAIL : HTTP_ERROR;
			desc = www.error + ": " + www.url;
		}
		else
		{
			json = JSONObject.Parse(www.text);

			if (json == null || !json.ContainsKey("err"))
			{
				json = null;
				err = HTTP_ERROR;
				desc = "no answer object: " + www.url;
			}
			else
			{
				err = (int)json.GetNumber("err");
			}
		}

		if (_showLoading && ShowLoading != null)
			ShowLoading(false);

		if (desc != null && ErrorCallback != null)
			ErrorCallback(err, desc);

		_listener.Invoke(err, json);
	}
}
