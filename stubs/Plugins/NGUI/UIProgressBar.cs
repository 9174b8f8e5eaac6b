// Stand-in for NGUI's UIProgressBar, UISlider and UIScrollBar: a 0..1 value over a background and a foreground widget;
// a change of the value runs onChange; a scroll bar also keeps the visible share (barSize) and moves its scroll view when its value is set.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	#region Fields
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	[SerializeField] float m_Value = 1f;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	#endregion

	#region Properties
	public float value { get { return m_Value; } set { SetValue(value, true); } }

	/// <summary>The alpha of the bar's widgets.</summary>
	public float alpha
	{
		get { return backgroundWidget != null ? backgroundWidget.alpha : foregroundWidget != null ? foregroundWidget.alpha : 1f; }
		set
		{
			if (backgroundWidget != null) backgroundWidget.alpha = value;
			if (foregroundWidget != null) foregroundWidget.alpha = value;
		}
	}
	#endregion

	internal virtual void SetValue(float v, bool notify)
	{
		float before = m_Value;
		m_Value = Mathf.Clamp01(v);
		if (notify && m_Value != before) EventDelegate.Execute(onChange);
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UIProgressBar
{
	[SerializeField] float m_Size = 1f;
	internal UIScrollView m_ScrollView;

	public float barSize { get { return m_Size; } set { m_Size = Mathf.Clamp01(value); } }

	internal override void SetValue(float v, bool notify)
	{
		base.SetValue(v, notify);
		if (notify && m_ScrollView != null) m_ScrollView.SetDragAmount(value);
	}
}
