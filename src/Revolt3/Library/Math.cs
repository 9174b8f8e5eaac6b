using UnityEngine;

namespace Revolt3.Library
{
	/// <summary> Vector helpers that work on the ground plane (x, z) and ignore the height. </summary>
	public static class Math
	{
		/// <summary> Angle in degrees (0 to 180) between the XZ parts of two vectors. </summary>
		public static float AngleOnXZPlane(Vector3 _from, Vector3 _to)
		{
			return Vector3.Angle(new Vector3(_from.x, 0f, _from.z), new Vector3(_to.x, 0f, _to.z));
		}

		/// <summary> Dot product of the normalized XZ parts of two vectors. </summary>
		public static float DotOnXZPlane(Vector3 _a, Vector3 _b)
		{
			return Vector3.Dot(new Vector3(_a.x, 0f, _a.z).normalized, new Vector3(_b.x, 0f, _b.z).normalized);
		}

		/// <summary> _from turned toward _to by _t on the XZ plane, keeping _from's height; normalized. </summary>
		public static Vector3 LerpOnXZPlaneNormalized(Vector3 _from, Vector3 _to, float _t)
		{
			Vector3 xz = Vector3.Lerp(new Vector3(_from.x, 0f, _from.z), new Vector3(_to.x, 0f, _to.z), _t);
			return new Vector3(xz.x, _from.y, xz.z).normalized;
		}
	}
}
