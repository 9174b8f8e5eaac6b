using UnityEngine;

namespace Revolt3.Library
{
	public static class Extensions
	{
		public static void SetActiveWithNullChk(this GameObject _go, bool _active)
		{
			if (_go != null && _go.activeSelf != _active) _go.SetActive(_active);
		}

		public static bool IsTrackOrWallLayer(this GameObject _go)
		{
			return _go.layer == Revolt3.Constants.Layer.Track || _go.layer == Revolt3.Constants.Layer.Wall;
		}
	}
}
