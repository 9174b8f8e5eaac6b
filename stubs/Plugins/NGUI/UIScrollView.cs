// Stand-in for NGUI's UIScrollView: moves its content under its panel's clipped view (the object moves, the clip
// offset moves back), keeps the content within the view, and keeps its vertical scroll bar in step.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted }

	#region Fields
	public Movement movement = Movement.Horizontal;
	public UIScrollBar verticalScrollBar;
	UIPanel m_Panel;
	#endregion

	#region Properties
	public UIPanel panel
	{
		get
		{
			if (m_Panel == null) m_Panel = GetComponent<UIPanel>();
			if (m_Panel == null) m_Panel = gameObject.AddComponent<UIPanel>();
			return m_Panel;
		}
	}
	public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }
	public bool canMoveVertically { get { return movement != Movement.Horizontal; } }
	public bool isDragging { get; private set; }
	/// <summary>The content's widgets, in this object's space (a scroll bar placed under it is not content).</summary>
	Bounds contentBounds { get { return UIRect.RelativeBounds(transform, transform, verticalScrollBar != null ? verticalScrollBar.transform : null); } }
	#endregion

	#region Methods
	void Start()
	{
		if (verticalScrollBar != null) verticalScrollBar.m_ScrollView = this;
		UpdateScrollbars();
	}

	/// <summary>Shifts the content by rel (in the parent's space) while the view stays where it is.</summary>
	internal void MoveRelative(Vector3 rel)
	{
		transform.localPosition += rel;
		panel.clipOffset -= new Vector2(rel.x, rel.y);
	}

	/// <summary>Puts the content's top-left corner at the view's top-left corner.</summary>
	public void ResetPosition()
	{
		Bounds b = contentBounds;
		Rect v = panel.localRect;
		MoveRelative(new Vector3(canMoveHorizontally ? v.xMin - b.min.x : 0f, canMoveVertically ? v.yMax - b.max.y : 0f, 0f));
		UpdateScrollbars();
	}

	/// <summary>Brings the content back so it fills the view (content smaller than the view goes to the top-left).</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		Bounds b = contentBounds;
		Rect v = panel.localRect;
		var rel = new Vector3(canMoveHorizontally ? Fit(b.min.x, b.max.x, v.xMin, v.xMax, true) : 0f,
			canMoveVertically ? Fit(b.min.y, b.max.y, v.yMin, v.yMax, false) : 0f, 0f);
		if (rel.sqrMagnitude < 0.0001f) return false;
		if (instant) { MoveRelative(rel); UpdateScrollbars(); }
		else SpringPanel.Begin(gameObject, transform.localPosition + rel, 13f);
		return true;
	}

	static float Fit(float cMin, float cMax, float vMin, float vMax, bool startAtMin)
	{
		if (cMax - cMin <= vMax - vMin) return startAtMin ? vMin - cMin : vMax - cMax;
		if (cMin > vMin) return vMin - cMin;
		if (cMax < vMax) return vMax - cMax;
		return 0f;
	}

	/// <summary>Sets the scroll bar from how far down the content is scrolled and how much of it the view shows.</summary>
	public void UpdateScrollbars()
	{
		if (verticalScrollBar == null) return;
		Bounds b = contentBounds;
		Rect v = panel.localRect;
		float extra = b.size.y - v.height;
		verticalScrollBar.barSize = b.size.y > 0f ? v.height / b.size.y : 1f;
		verticalScrollBar.SetValue(extra > 0f ? (b.max.y - v.yMax) / extra : 0f, false);
	}

	/// <summary>Moves the content to where the scroll bar says.</summary>
	public void UpdatePosition() { if (verticalScrollBar != null) SetDragAmount(verticalScrollBar.value); }

	internal void SetDragAmount(float y)
	{
		Bounds b = contentBounds;
		Rect v = panel.localRect;
		float extra = b.size.y - v.height;
		if (!canMoveVertically || extra <= 0f) return;
		MoveRelative(new Vector3(0f, v.yMax - (b.max.y - Mathf.Clamp01(y) * extra), 0f));
	}

	/// <summary>A finger goes down on (or lifts from) the content; lifting ends the drag and settles the content.</summary>
	public void Press(bool pressed)
	{
		isDragging = false;
		if (pressed) return;
		RestrictWithinBounds(false);
		UICenterOnChild center = GetComponentInChildren<UICenterOnChild>();
		if (center != null && center.enabled) center.Recenter();
	}

	internal void Drag(Vector2 delta)
	{
		isDragging = true;
		MoveRelative(new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f));
		UpdateScrollbars();
	}
	#endregion
}
