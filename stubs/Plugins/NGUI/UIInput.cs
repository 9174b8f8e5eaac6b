// Stand-in for NGUI's UIInput: a text field keeping the text typed into it, shown on its label; a change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] string m_Value = "";
	public UILabel label;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	public string value
	{
		get { return m_Value; }
		set
		{
			if (m_Value == (value ?? "")) return;
			m_Value = value ?? "";
			if (label != null) label.text = m_Value;
			EventDelegate.Execute(onChange);
		}
	}
}
