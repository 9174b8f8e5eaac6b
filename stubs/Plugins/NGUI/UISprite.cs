// Stand-in for NGUI's UISprite: a widget that keeps the name of its atlas sprite and its fill amount.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField] string m_SpriteName = "";
	[SerializeField] float m_FillAmount = 1f;

	public string spriteName { get { return m_SpriteName; } set { m_SpriteName = value ?? ""; } }
	public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
}
