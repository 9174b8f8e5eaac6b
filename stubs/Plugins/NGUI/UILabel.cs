// Stand-in for NGUI's UILabel: keeps its text and font settings and sizes itself from the text (half the font size per character).
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	#region Fields
	[SerializeField] string m_Text = "";
	[SerializeField] int m_FontSize = 16;
	[SerializeField] Overflow m_Overflow = Overflow.ShrinkContent;
	public Font trueTypeFont;
	public Material material;
	string m_Processed;
	static readonly Regex s_Codes = new Regex(@"\[(?:[0-9A-Fa-f]{6}|[0-9A-Fa-f]{8}|-|/?[bius]|/?sub|/?sup|/?c)\]");
	#endregion

	#region Properties
	public string text { get { return m_Text; } set { m_Text = value ?? ""; ProcessText(); } }
	public int fontSize { get { return m_FontSize; } set { m_FontSize = Mathf.Max(1, value); ProcessText(); } }
	public Overflow overflowMethod { get { return m_Overflow; } set { m_Overflow = value; ProcessText(); } }
	/// <summary>The text as printed: wrapped to the width unless the label grows freely.</summary>
	public string processedText { get { if (m_Processed == null) ProcessText(); return m_Processed; } }
	float charWidth { get { return m_FontSize * 0.5f; } }
	#endregion

	#region Methods
	public void ResetText() { ProcessText(); }

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		string[] lines = m_Text.Replace("\r", "").Split('\n');
		m_Width = Mathf.Max(2, Mathf.CeilToInt(lines.Max(l => Visible(l).Length) * charWidth));
		m_Height = Mathf.Max(2, lines.Length * m_FontSize);
		ProcessText();
	}

	protected override void OnResize() { if (m_Processed != null && m_Overflow != Overflow.ResizeFreely) ProcessText(); }

	void ProcessText()
	{
		string[] lines = m_Text.Replace("\r", "").Split('\n');
		if (m_Overflow == Overflow.ResizeFreely)
		{
			m_Processed = string.Join("\n", lines);
			m_Width = Mathf.Max(2, Mathf.CeilToInt(lines.Max(l => Visible(l).Length) * charWidth));
			m_Height = Mathf.Max(2, lines.Length * m_FontSize);
			return;
		}
		int maxChars = Mathf.Max(1, Mathf.FloorToInt(m_Width / charWidth));
		var wrapped = lines.SelectMany(l => Wrap(l, maxChars)).ToList();
		m_Processed = string.Join("\n", wrapped);
		if (m_Overflow == Overflow.ResizeHeight) m_Height = Mathf.Max(2, wrapped.Count * m_FontSize);
	}

	static IEnumerable<string> Wrap(string line, int maxChars)
	{
		var sb = new StringBuilder();
		foreach (string word in line.Split(' '))
		{
			if (sb.Length > 0 && Visible(sb + " " + word).Length > maxChars) { yield return sb.ToString(); sb.Clear(); }
			else if (sb.Length > 0) sb.Append(' ');
			sb.Append(word);
		}
		yield return sb.ToString();
	}

	/// <summary>The text without NGUI's colour and style codes.</summary>
	static string Visible(string s) { return s_Codes.Replace(s, ""); }
	#endregion
}
