// Stand-in for NGUI's UIInput: a text field keeping the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] string m_Value = "";

	public string value { get { return m_Value; } set { m_Value = value ?? ""; } }
}
