// Stand-in for NGUI's UICamera: the touch in progress, taken from the engine stand-in's taps (Host.Tapping).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	/// <summary>One finger (or the mouse): the object under it, the object it pressed, and whether it is dragging.</summary>
	public class MouseOrTouch
	{
		public GameObject current;
		public GameObject pressed;
		public bool dragStarted;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	#region Fields
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static int currentTouchID = -1;
	public bool allowMultiTouch = true;
	#endregion

	static UICamera() { Host.Tapping += OnTapping; }

	/// <summary>A tap is the first finger pressing and releasing on the object without moving.</summary>
	static void OnTapping(GameObject go)
	{
		currentTouchID = 0;
		currentTouch = new MouseOrTouch { current = go, pressed = go };
	}

	public Camera cachedCamera
	{
		get
		{
			Camera cam = GetComponent<Camera>();
			return cam != null ? cam : gameObject.AddComponent<Camera>();
		}
	}
}
