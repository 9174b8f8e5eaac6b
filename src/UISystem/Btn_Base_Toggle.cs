/*
 * Keeps an on/off state for a button and shows it by swapping one sprite between two names. Each
 * release of a press flips the state, subclasses hook PressDown and PressUp, and other code can
 * set the state directly.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
public class Btn_Base_Toggle : MonoBehaviour 
{
	[SerializeField]
	private UISprite btnImg_ = null;
	[SerializeField]
	private string enableImg_ = string.Empty;
	[SerializeField]
	private string disableImg_ = string.Empty;
	[SerializeField]
	private string btnSound_ = "UI_click";

	/// <summary>
	/// OnEnable sets this true, so each activation resets the toggle to enabled.
	/// </summary>
	private bool isEnable_ = false;


	public UISprite BtnImg
	{
		get { return btnImg_; }
	}

	// 읽기 전용
	public string EnableImg
	{
		get { return enableImg_; }
		protected set { enableImg_ = value; } }

	public string DisableImg
	{
		get { return disableImg_; }
	}


	void Awake()
	{
		OnAwake();
	}

	protected virtual void OnAwake() {}

	void OnEnable()
	{
		isEnable_ = true;

		if( btnImg_ != null )
			btnImg_.spriteName = enableImg_;
	}

	void OnPress( bool _press )
	{
		if( _press )
		{
			// 자식 처리쪽에서 이미지 등 처리
			PressDown();
		}
		else
		{
			// The state flips on every release, wherever the touch ends, but only while a sprite
			// is assigned.
			if( btnImg_ != null )
				SetEnable( ! isEnable_ );

			// PressUp runs only when the touch is released over the object it pressed.
			if( UICamera.currentTouch.pressed == UICamera.currentTouch.current )
			{
				// 자식 처리쪽에서 이미지 등 처리
				PressUp();
			}
		}
	}


	#region 상속해서 사용
	// 자식 버튼 처리. PressUp, PressDown 으로 사용
	public virtual void PressDown() {}
	public virtual void PressUp() {}
	#endregion


	#region 상속없이 사용
	// Disable, Enable 처리
	public void Enable()
	{
		isEnable_ = true;

		// An empty name leaves the sprite unchanged while the flag still updates.
		if( btnImg_ != null && enableImg_ != string.Empty )
			btnImg_.spriteName = enableImg_;
	}

	public void Disable()
	{
		isEnable_ = false;

		if( btnImg_ != null && disableImg_ != string.Empty )
			btnImg_.spriteName = disableImg_;
	}

	public void SetEnable( bool _isEnable )
	{
		if( _isEnable )
			Enable();
		else
			Disable();
	}
	#endregion
}
}
