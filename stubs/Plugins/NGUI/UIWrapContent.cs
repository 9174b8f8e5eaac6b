// Stand-in for NGUI's UIWrapContent: a few children standing in for a long list; as the scroll view moves, a child that
// leaves one end of the view goes to the other end and is filled in again (onInitializeItem) for its place in the list.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	#region Fields
	public int itemSize = 100;
	/// <summary>The list's first and last index; equal means no limit.</summary>
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;
	readonly List<Transform> m_Children = new List<Transform>();
	UIScrollView m_ScrollView;
	#endregion

	UIScrollView scrollView { get { if (m_ScrollView == null) m_ScrollView = NGUITools.FindInParents<UIScrollView>(gameObject); return m_ScrollView; } }
	bool horizontal { get { return scrollView == null || scrollView.movement != UIScrollView.Movement.Vertical; } }

	#region Methods
	void Start() { SortAlphabetically(); }
	void Update() { WrapContent(); }

	/// <summary>Orders the children by name, places them one item apart from this object's origin and fills each in.</summary>
	public void SortAlphabetically()
	{
		m_Children.Clear();
		foreach (Transform child in transform) m_Children.Add(child);
		m_Children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < m_Children.Count; i++)
		{
			m_Children[i].localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(m_Children[i], i);
		}
	}

	void WrapContent()
	{
		UIScrollView sv = scrollView;
		if (sv == null || m_Children.Count == 0) return;
		float extents = itemSize * m_Children.Count * 0.5f;
		Rect r = sv.panel.localRect;
		Vector3 middle = transform.InverseTransformPoint(sv.transform.TransformPoint(r.center.x, r.center.y, 0f));
		for (int i = 0; i < m_Children.Count; i++)
		{
			Transform child = m_Children[i];
			if (child == null) continue;
			Vector3 pos = child.localPosition;
			float d = horizontal ? pos.x - middle.x : pos.y - middle.y;
			float shift = d < -extents ? 2f * extents : d > extents ? -2f * extents : 0f;
			if (shift == 0f) continue;
			if (horizontal) pos.x += shift; else pos.y += shift;
			if (!InRange(RealIndex(pos))) continue;
			child.localPosition = pos;
			UpdateItem(child, i);
		}
	}

	int RealIndex(Vector3 pos) { return horizontal ? Mathf.RoundToInt(pos.x / itemSize) : Mathf.RoundToInt(-pos.y / itemSize); }
	bool InRange(int real) { return minIndex == maxIndex || (real >= minIndex && real <= maxIndex); }

	void UpdateItem(Transform child, int wrapIndex)
	{
		int real = RealIndex(child.localPosition);
		if (onInitializeItem != null && InRange(real)) onInitializeItem(child.gameObject, wrapIndex, real);
	}
	#endregion
}
