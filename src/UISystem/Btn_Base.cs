/*
 * NGUI button that swaps btnImg_ between normal, pressed and disabled sprite names and forwards
 * presses to the virtual PressDown and PressUp hooks. NGUI's OnPress drives it: a press shows the
 * pressed sprite, plays the click sound and calls PressDown; a release restores the normal sprite
 * and calls PressUp only for a real click. Enable and Disable switch the sprite and the collider
 * together.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
public class Btn_Base : MonoBehaviour 
{
	[SerializeField]
	private UISprite btnImg_ = null;

	public GameObject go_ = null; 
	public Transform trans_ = null;

	[SerializeField]
	private string normalImg_ = string.Empty;
	[SerializeField]
	private string pressImg_ = string.Empty;
	[SerializeField]
	private string disableImg_ = string.Empty;
	[SerializeField]
	private bool clickSound_ = true;

	public UISprite BtnImg
	{
		get { return btnImg_; }
	}

	public string NormalImg
	{
		get { return normalImg_; }
		set { normalImg_ = value; }
	}
	public string PressImg
	{
		get { return pressImg_; }
		set { pressImg_ = value; }
	}
	public string DisableImg
	{
		get { return disableImg_; }
		set { disableImg_ = value; }
	}

	void Awake()
	{
		go_ = gameObject;
		trans_ = transform;

		// Subclasses initialise in OnAwake, after go_ and trans_ are cached.
		OnAwake();
	}

	protected virtual void OnAwake() {}

	void OnEnable()
	{
		if( btnImg_ )
			btnImg_.spriteName = normalImg_;
	}

	void OnPress( bool _press )
	{
		if( _press )
		{
			if(btnImg_ != null)
				btnImg_.spriteName = pressImg_;

			if( clickSound_ )
				SoundMgr.Instance.OnClickSound();

			// 자식 쪽 처리
			PressDown();
		}
		else
		{
			// On release the normal sprite comes back, but PressUp runs only when no drag began
			// and the touch ends on the same object it pressed.
			if( btnImg_ != null )
				btnImg_.spriteName = normalImg_;

			// 더 확실한 버튼 안에서 눌렀나? 
			if( UICamera.currentTouch.dragStarted == false && UICamera.currentTouch.pressed == UICamera.currentTouch.current )
			{
				// 자식 쪽 처리
				PressUp();
			}
		}
	}

	public virtual void PressDown() {}
	public virtual void PressUp() {}


	public void Enable()
	{
		// An empty sprite name keeps the current sprite; the collider still changes, and without
		// an enabled collider NGUI delivers no presses.
		if( btnImg_ != null
			&& normalImg_ != null && normalImg_ != string.Empty )
		{
			btnImg_.spriteName = normalImg_;
		}

		if( GetComponent<Collider>() != null )
			GetComponent<Collider>().enabled = true;
	}

	public void Disable()
	{
		if( btnImg_ != null
			&& disableImg_ != null && disableImg_ != string.Empty )
		{
			btnImg_.spriteName = disableImg_;
		}

		if( GetComponent<Collider>() != null )
			GetComponent<Collider>().enabled = false;
	}

	public void BtnActive( bool _active )
	{
		// go_ is filled lazily because this can be called before Awake, which Unity runs only once
		// the object is first active.
		if( go_ == null )
			go_ = gameObject;

		go_.SetActive( _active);
	}

	public void SetCurImg( bool _isPress )
	{
		// Unlike Enable and Disable, these setters assume btnImg_ is assigned.
		if( _isPress )
			btnImg_.spriteName = pressImg_;
		else
			btnImg_.spriteName = normalImg_;
	}

	public void SetCurColor( Color _color )
	{
		btnImg_.color = _color;
	}

	public void SetCurSprite( string _name )
	{
		btnImg_.spriteName = _name;
	}
}
}
