// Stand-in for NGUI's UITexture: a widget that keeps its texture, shader and fill amount.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Texture m_Texture;
	[SerializeField] Shader m_Shader;
	[SerializeField] float m_FillAmount = 1f;

	public Texture mainTexture { get { return m_Texture; } set { m_Texture = value; } }
	public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
	public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

	/// <summary>Sizes the widget to its texture.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (m_Texture != null) SetDimensions(m_Texture.width, m_Texture.height);
	}
}
