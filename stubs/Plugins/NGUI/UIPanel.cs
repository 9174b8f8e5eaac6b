// Stand-in for NGUI's UIPanel: keeps depth, alpha and its clipping rectangle, and keeps content inside it.
using UnityEngine;

public class UIPanel : UIRect
{
	#region Fields
	[SerializeField] int m_Depth;
	[SerializeField] float m_Alpha = 1f;
	[SerializeField] Vector2 m_ClipOffset;
	[SerializeField] Vector4 m_ClipRegion;
	#endregion

	#region Properties
	public int depth { get { return m_Depth; } set { m_Depth = value; } }
	public override float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
	public Vector2 clipOffset { get { return m_ClipOffset; } set { m_ClipOffset = value; } }
	/// <summary>Centre (x, y) and size (z, w) of the clipped area; no size means the whole screen.</summary>
	public Vector4 baseClipRegion { get { return m_ClipRegion; } set { m_ClipRegion = value; } }
	internal override Rect localRect
	{
		get
		{
			Vector2 size = GetViewSize();
			return new Rect(m_ClipRegion.x + m_ClipOffset.x - size.x * 0.5f, m_ClipRegion.y + m_ClipOffset.y - size.y * 0.5f, size.x, size.y);
		}
	}
	#endregion

	#region Methods
	public Vector2 GetViewSize()
	{
		if (m_ClipRegion.z > 0f && m_ClipRegion.w > 0f) return new Vector2(m_ClipRegion.z, m_ClipRegion.w);
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		return root != null ? new Vector2(root.manualWidth, root.manualHeight) : new Vector2(Screen.width, Screen.height);
	}

	/// <summary>Moves the target so that its widgets lie inside the panel's view (or the view inside them, when larger).</summary>
	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		Bounds b = RelativeBounds(transform, target);
		Rect v = localRect;
		var offset = new Vector3(Fit(b.min.x, b.max.x, v.xMin, v.xMax), Fit(b.min.y, b.max.y, v.yMin, v.yMax), 0f);
		if (offset.sqrMagnitude < 0.0001f) return false;
		target.position += transform.TransformVector(offset);
		return true;
	}

	static float Fit(float cMin, float cMax, float vMin, float vMax)
	{
		bool larger = cMax - cMin > vMax - vMin;
		if (larger ? cMin > vMin : cMin < vMin) return vMin - cMin;
		if (larger ? cMax < vMax : cMax > vMax) return vMax - cMax;
		return 0f;
	}
	#endregion
}
