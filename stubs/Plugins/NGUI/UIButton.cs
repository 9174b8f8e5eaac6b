// Stand-in for NGUI's UIButton: runs its onClick list on a click while enabled, and shows the sprite of its state.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	#region Fields
	[SerializeField] string m_NormalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";
	public string disabledSprite = "";
	public List<EventDelegate> onClick = new List<EventDelegate>();
	#endregion

	#region Properties
	public string normalSprite { get { return m_NormalSprite; } set { m_NormalSprite = value ?? ""; if (state == State.Normal) ShowSprite(); } }

	/// <summary>Whether the button takes touches: it is enabled and its collider (if any) is on.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			else enabled = value;
			SetState(value ? State.Normal : State.Disabled);
		}
	}

	public bool IsPressed { get { return state == State.Pressed; } set { state = value ? State.Pressed : State.Normal; } }
	#endregion

	#region Methods
	void Awake()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (m_NormalSprite == "" && sprite != null) m_NormalSprite = sprite.spriteName;
	}

	protected override bool IsInteractive() { return isEnabled; }

	protected override void SetState(State value)
	{
		base.SetState(value);
		ShowSprite();
	}

	void ShowSprite()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null) return;
		string name = state == State.Hover ? hoverSprite : state == State.Pressed ? pressedSprite : state == State.Disabled ? disabledSprite : "";
		sprite.spriteName = name != "" ? name : m_NormalSprite != "" ? m_NormalSprite : sprite.spriteName;
	}

	void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
	#endregion
}
