/*
 * Button base that shows effectUI_ while pressed instead of swapping sprites. A press shows the
 * effect, plays the click sound and calls PressDown; a release hides it and calls PressUp when the
 * touch ends on the pressed object.
 */
using UnityEngine;
using Revolt3;

namespace UISystem
{
public class Btn_Base_Active : MonoBehaviour 
{
	[SerializeField]
	private GameObject effectUI_ = null;
	[SerializeField]
	private bool clickSound_ = true;

	// 읽기
	public GameObject EffectUI
	{
		get { return effectUI_; }
	}

	// 외부에서 호출
	public void Enable()
	{
		// Needs a Collider on this object, as there is no null check here.
		GetComponent<Collider>().enabled = true;
	}
	
	public void Disable()
	{
		GetComponent<Collider>().enabled = false;
	}


	void OnEnable()
	{
		if( effectUI_ != null )
			effectUI_.SetActive( false );
	}

	void OnPress( bool _press )
	{
		if( _press == true )
		{
			// Effect UI
			if( effectUI_ != null )
				effectUI_.SetActive( true );

			if( clickSound_ )
				SoundMgr.Instance.OnClickSound();

			// 자식 쪽 처리
			PressDown();
		}
		else
		{
			// Effect UI
			if( effectUI_ != null )
				effectUI_.SetActive( false );
			
			if( UICamera.currentTouch.pressed == UICamera.currentTouch.current )
			{
				// 자식 쪽 처리
				PressUp();
			}
		}
	}

	public virtual void PressDown() {}
	public virtual void PressUp() {}
}
}
