// Stand-in for NGUI's UICenterOnChild: brings a child of its object to the middle of the scroll view's panel and says which.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public float springStrength = 8f;
	public OnCenterCallback onCenter;
	bool m_Centered;

	/// <summary>Settles on a child at the start, unless told which one already.</summary>
	void Start() { if (!m_Centered) Recenter(); }

	/// <summary>Centres on the active child nearest the middle of the view.</summary>
	internal void Recenter()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null) return;
		Rect r = panel.localRect;
		Vector3 middle = panel.transform.TransformPoint(r.center.x, r.center.y, 0f);
		Transform best = null;
		float bestDistance = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeInHierarchy) continue;
			float d = (child.position - middle).sqrMagnitude;
			if (d < bestDistance) { bestDistance = d; best = child; }
		}
		if (best != null) CenterOn(best);
	}

	public void CenterOn(Transform target)
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
		if (panel == null || target == null) return;
		UIScrollView sv = panel.GetComponent<UIScrollView>();
		Rect r = panel.localRect;
		Vector3 offset = panel.transform.InverseTransformPoint(target.position) - new Vector3(r.center.x, r.center.y, 0f);
		if (sv != null && !sv.canMoveHorizontally) offset.x = 0f;
		if (sv != null && !sv.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		m_Centered = true;
		SpringPanel.Begin(panel.gameObject, panel.transform.localPosition - offset, springStrength);
		if (onCenter != null) onCenter(target.gameObject);
	}
}
