// Stand-in for NGUI's UIWidget: a rectangle with colour, depth, size and pivot, drawn by nothing.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	#region Fields
	[SerializeField] Color m_Color = Color.white;
	[SerializeField] Pivot m_Pivot = Pivot.Center;
	[SerializeField] protected int m_Width = 100;
	[SerializeField] protected int m_Height = 100;
	[SerializeField] int m_Depth;
	#endregion

	#region Properties
	public Color color { get { return m_Color; } set { m_Color = value; } }
	public override float alpha { get { return m_Color.a; } set { m_Color.a = value; } }
	public int width { get { return m_Width; } set { m_Width = Mathf.Max(2, value); OnResize(); } }
	public int height { get { return m_Height; } set { m_Height = Mathf.Max(2, value); OnResize(); } }
	public int depth { get { return m_Depth; } set { m_Depth = value; } }
	public Pivot pivot { get { return m_Pivot; } set { m_Pivot = value; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }
	/// <summary>Where the transform sits in the rectangle: (0,0) bottom-left .. (1,1) top-right.</summary>
	Vector2 pivotOffset { get { int p = (int)m_Pivot; return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f); } }
	internal override Rect localRect { get { Vector2 o = pivotOffset; return new Rect(-o.x * width, -o.y * height, width, height); } }
	#endregion

	#region Methods
	public void SetDimensions(int w, int h) { width = w; height = h; }
	protected virtual void OnResize() { }

	/// <summary>Puts the widget on whole pixels.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
	}

	/// <summary>Fits the box collider on this object to the widget.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		Rect r = localRect;
		box.center = new Vector3(r.center.x, r.center.y, box.center.z);
		box.size = new Vector3(r.width, r.height, box.size.z);
	}

	/// <summary>Widgets keep nothing from their parent, so a new parent needs no refresh.</summary>
	public void ParentHasChanged() { }

	public void Update() { if (topAnchor.target != null) UpdateAnchors(); }
	#endregion
}
