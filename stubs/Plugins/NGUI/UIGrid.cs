// Stand-in for NGUI's UIGrid: lays its active children out in cells, in rows (Horizontal) or columns (Vertical).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	#region Fields
	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells per row (or column); 0 puts them all on one line.</summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	#endregion

	#region Methods
	void Start() { Reposition(); }

	/// <summary>Places the active children in sibling order, the first at this object's origin, going right and down.</summary>
	public void Reposition()
	{
		int i = 0;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			int along = maxPerLine > 0 ? i % maxPerLine : i, line = maxPerLine > 0 ? i / maxPerLine : 0;
			float z = child.localPosition.z;
			child.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(along * cellWidth, -line * cellHeight, z)
				: new Vector3(line * cellWidth, -along * cellHeight, z);
			i++;
		}
	}

	/// <summary>Keeps the grid's content inside the view of the scroll view or panel above it.</summary>
	public void ConstrainWithinPanel()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv != null) { sv.RestrictWithinBounds(true); return; }
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel != null) panel.ConstrainTargetToBounds(transform, true);
	}

	/// <summary>Takes a child out of the grid and closes the gap.</summary>
	public bool RemoveChild(Transform t)
	{
		if (t == null || t.parent != transform) return false;
		t.SetParent(null);
		Reposition();
		return true;
	}
	#endregion
}
