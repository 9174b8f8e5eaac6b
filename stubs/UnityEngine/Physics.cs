// Stand-ins for Unity's physics: bodies and colliders hold their values; nothing moves by itself and raycasts hit nothing.
// Trigger boxes report the colliders that overlap them (OnTriggerEnter/Stay/Exit), wherever the game puts its objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public partial class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public float maxAngularVelocity { get; set; } = 7f;
		public Vector3 centerOfMass { get; set; }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Delta(force, mode); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force) { }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
		public void WakeUp() { }
		Vector3 Delta(Vector3 v, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Impulse: return v / mass;
				case ForceMode.VelocityChange: return v;
				case ForceMode.Acceleration: return v * Time.fixedDeltaTime;
				default: return v * Time.fixedDeltaTime / mass;
			}
		}
	}

	public partial class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
	}
	public partial class BoxCollider : Collider
	{
		public BoxCollider() { Physics.s_Boxes.Add(this); }
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		/// <summary>The world box that holds this box, however it is turned.</summary>
		internal Bounds WorldBounds()
		{
			Transform t = transform;
			Vector3 half = Vector3.Scale(size, t.lossyScale) * 0.5f, extents = Vector3.zero;
			foreach (Vector3 axis in new[] { new Vector3(half.x, 0f, 0f), new Vector3(0f, half.y, 0f), new Vector3(0f, 0f, half.z) })
			{
				Vector3 a = t.rotation * axis;
				extents += new Vector3(Mathf.Abs(a.x), Mathf.Abs(a.y), Mathf.Abs(a.z));
			}
			return new Bounds(t.TransformPoint(center), extents * 2f);
		}
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip { get; set; }
		public float extremumValue { get; set; }
		public float asymptoteSlip { get; set; }
		public float asymptoteValue { get; set; }
		public float stiffness { get; set; }
	}
	public struct JointSpring
	{
		public float spring, damper, targetPosition;
	}
	public struct WheelHit
	{
		public Vector3 normal { get; set; }
		public float forwardSlip { get; set; }
		public float sidewaysSlip { get; set; }
		public Collider collider { get; set; }
	}
	public partial class WheelCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float suspensionDistance { get; set; } = 0.3f;
		public JointSpring suspensionSpring { get; set; }
		public float forceAppPointDistance { get; set; }
		public float mass { get; set; } = 20f;
		public float wheelDampingRate { get; set; } = 0.25f;
		public WheelFrictionCurve forwardFriction { get; set; }
		public WheelFrictionCurve sidewaysFriction { get; set; }
		public float motorTorque { get; set; }
		public float brakeTorque { get; set; }
		public float steerAngle { get; set; }
		public bool isGrounded { get { return false; } }
		public float rpm { get; set; }
		public bool GetGroundHit(out WheelHit hit) { hit = default(WheelHit); return false; }
		public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.TransformPoint(center); quat = transform.rotation; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}
	public partial class Collision
	{
		public Collider collider { get; set; }
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Vector3 relativeVelocity { get; set; }
	}

	public static class Physics
	{
		internal static readonly List<BoxCollider> s_Boxes = new List<BoxCollider>();
		static HashSet<(BoxCollider, BoxCollider)> s_Touching = new HashSet<(BoxCollider, BoxCollider)>();

		/// <summary>Each physics step: pairs of a trigger box and another box, one of them on a rigidbody and not both on the same one,
		/// whose boxes overlap get OnTriggerEnter when they start to, OnTriggerStay while they do and OnTriggerExit when they stop
		/// (sent to both colliders' objects and their rigidbodies' objects).</summary>
		internal static void ReportTriggers()
		{
			s_Boxes.RemoveAll(b => b.m_Destroyed || b.gameObject == null || b.gameObject.m_Destroyed);
			BoxCollider[] live = s_Boxes.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			var bounds = live.Select(b => b.WorldBounds()).ToArray();
			var bodies = live.Select(b => b.attachedRigidbody).ToArray();
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					if (!live[i].isTrigger && !live[j].isTrigger) continue;
					if ((bodies[i] == null && bodies[j] == null) || bodies[i] == bodies[j]) continue;
					Vector3 d = bounds[i].center - bounds[j].center, e = bounds[i].extents + bounds[j].extents;
					if (Mathf.Abs(d.x) <= e.x && Mathf.Abs(d.y) <= e.y && Mathf.Abs(d.z) <= e.z) now.Add((live[i], live[j]));
				}
			HashSet<(BoxCollider, BoxCollider)> before = s_Touching;
			s_Touching = now;
			foreach (var pair in now) Send(before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter", pair.Item1, pair.Item2);
			foreach (var pair in before)
				if (!now.Contains(pair) && !pair.Item1.m_Destroyed && !pair.Item2.m_Destroyed) Send("OnTriggerExit", pair.Item1, pair.Item2);
		}

		internal static void Reset() { s_Boxes.Clear(); s_Touching.Clear(); }

		static void Send(string _message, Collider _a, Collider _b)
		{
			Tell(_a, _message, _b);
			Tell(_b, _message, _a);
		}

		static void Tell(Collider _to, string _message, Collider _other)
		{
			if (_to.m_Destroyed || _to.gameObject == null) return;
			_to.gameObject.SendMessage(_message, _other, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = _to.attachedRigidbody;
			if (body != null && body.gameObject != _to.gameObject) body.gameObject.SendMessage(_message, _other, SendMessageOptions.DontRequireReceiver);
		}

		public const int DefaultRaycastLayers = -5;
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = default(RaycastHit); return false; }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit[0]; }
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return new RaycastHit[0]; }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) { return new Collider[0]; }
	}
}
