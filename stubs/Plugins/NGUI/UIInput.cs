// Stand-in for NGUI's UIInput: a text field keeping the text typed into it; its label shows the text, and a change
// runs the onChange list (as the editor wires it).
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
			string text = value ?? "";
			if (text == m_Value) return;
			m_Value = text;
			if (label != null) label.text = m_Value;
			EventDelegate.Execute(onChange);
		}
	}
}
