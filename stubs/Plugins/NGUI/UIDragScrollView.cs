// Stand-in for NGUI's UIDragScrollView: passes presses and drags on its object to the scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	UIScrollView m_ScrollView;

	public UIScrollView scrollView
	{
		get { if (m_ScrollView == null) m_ScrollView = NGUITools.FindInParents<UIScrollView>(gameObject); return m_ScrollView; }
		set { m_ScrollView = value; }
	}

	void OnPress(bool pressed) { if (enabled && scrollView != null) scrollView.Press(pressed); }
	void OnDrag(Vector2 delta) { if (enabled && scrollView != null) scrollView.Drag(delta); }
}
