// Stand-in for NGUI's UIRect: the base of widgets and panels (cached object, alpha, rectangle, top anchor).
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>The point of another object an edge follows: a fraction of the target's height plus pixels.</summary>
	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 1f;
		public int absolute;
	}

	#region Fields
	public AnchorPoint topAnchor = new AnchorPoint();
	UIRect m_TopRect;
	#endregion

	#region Properties
	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }
	public abstract float alpha { get; set; }
	/// <summary>The rectangle in this object's local space.</summary>
	internal abstract Rect localRect { get; }
	public Vector3[] worldCorners
	{
		get
		{
			Rect r = localRect;
			return new[] { transform.TransformPoint(r.xMin, r.yMin, 0f), transform.TransformPoint(r.xMin, r.yMax, 0f), transform.TransformPoint(r.xMax, r.yMax, 0f), transform.TransformPoint(r.xMax, r.yMin, 0f) };
		}
	}
	#endregion

	#region Anchors
	public void ResetAnchors() { m_TopRect = topAnchor.target != null ? topAnchor.target.GetComponent<UIRect>() : null; }

	/// <summary>Moves this rectangle up or down so its top edge sits on its anchor's point.</summary>
	public void UpdateAnchors()
	{
		Transform target = topAnchor.target;
		if (target == null) return;
		if (m_TopRect == null || m_TopRect.transform != target) ResetAnchors();
		Vector3 world = target.position;
		if (m_TopRect != null)
		{
			Rect r = m_TopRect.localRect;
			world = target.TransformPoint(r.center.x, r.yMin + r.height * topAnchor.relative, 0f);
		}
		Transform parent = transform.parent;
		float targetY = (parent != null ? parent.InverseTransformPoint(world).y : world.y) + topAnchor.absolute;
		float top = transform.localPosition.y + localRect.yMax * transform.localScale.y;
		Vector3 pos = transform.localPosition;
		pos.y += targetY - top;
		transform.localPosition = pos;
	}
	#endregion

	/// <summary>The rectangle covering the active widgets under content (but not under skip), in relativeTo's local space.</summary>
	internal static Bounds RelativeBounds(Transform relativeTo, Transform content, Transform skip = null)
	{
		bool any = false;
		var b = new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
			if (skip == null || !w.transform.IsChildOf(skip))
				foreach (Vector3 corner in w.worldCorners)
				{
					Vector3 p = relativeTo.InverseTransformPoint(corner);
					if (!any) { b = new Bounds(p, Vector3.zero); any = true; }
					else b.Encapsulate(p);
				}
		return b;
	}
}
