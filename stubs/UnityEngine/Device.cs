// Stand-ins for Unity's device services: the movie player (plays nothing), the screen and the system's description.
namespace UnityEngine
{
	public enum FullScreenMovieControlMode { Hidden = 3 }
	public enum FullScreenMovieScalingMode { Fill = 3 }

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("[Host] movie " + path);
			return true;
		}
	}
}
