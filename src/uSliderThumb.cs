/*
 * Moves a thumb along one axis in step with a slider: ChangeValue places it at endPos_ times the
 * slider value, e.g. 0.25 of 400 at 100, and shows the value as a whole percent, here 25.
 */
using UnityEngine;

public class uSliderThumb : MonoBehaviour {

	enum eType
	{
		Horizontal, Vertical,
	}

	[SerializeField]
	eType type_;

	[SerializeField]
	float				endPos_;
	[SerializeField]
	UISlider			slider_;
	[SerializeField]
	UILabel				labValue_;

	Vector3 myPos_;
	Transform myTrans_;

	void Awake()
	{
		myTrans_ = transform;
	}

	public void ChangeValue()
	{
		myPos_	= myTrans_.localPosition;
		

		if (type_ == eType.Horizontal)
		{
			myPos_.x	= (endPos_ * slider_.value);
		}
		else
		{
			myPos_.y	= (endPos_ * slider_.value);
		}


		myTrans_.localPosition	= myPos_;

		if (labValue_ != null)
		{
			labValue_.text	= ((slider_.value * 100).ToString("0"));
		}
	}

}
