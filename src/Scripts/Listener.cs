using System;
using Boomlagoon.JSON;

/// <summary>Receives one game-server answer: the error code (0 = OK) and the answer's JSON (null when none came).</summary>
public class Listener
{
	// Hears every successful answer first (answers may carry daily mission news).
	public static Action<JSONObject> globalCallback;

	readonly Action<int, JSONObject> callback_;

	public Listener(Action<int, JSONObject> _callback)
	{
		callback_ = _callback;
	}

	internal void Invoke(int _err, JSONObject _json)
	{
		if (_err == 0 && _json != null && globalCallback != null)
			globalCallback(_json);

		if (callback_ != null)
			callback_(_err, _json);
	}
}
