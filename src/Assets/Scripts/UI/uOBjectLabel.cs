/*
 * Places an object inline within a label's text, right after a marker substring. Init inserts
 * enough spaces after the marker to cover the object's width. A copy label with the same font then
 * measures the wrapped text up to the marker, and the object is moved to that spot. Init activates
 * this GameObject only while measuring and hides it again afterwards.
 */
using System;
using UnityEngine;

public class uObjectLabel : MonoBehaviour
{

	private Transform objTra_;
	private float objSize_;
	private int objIndex_;

	private UILabel oriLab_;
	[SerializeField]
	private UILabel copyLab_;
	/// <summary>
	/// Width of one space in the copied font, measured in SetUILabel; SetObjText divides by it.
	/// </summary>
	private float blankSize_;


	public void Init(Transform _traObject, float _objSize, UILabel _lab, string _valueText)
	{
		gameObject.SetActive(true);
		objSize_ = _objSize;
		objTra_ = _traObject;

		// SetUILabel must come first so oriLab_ and blankSize_ are set for SetObjText.
		SetUILabel(_lab);
		SetObjText(_valueText);
		gameObject.SetActive(false);
	}


	public void SetObjectSize(float _objSize)
	{
		objSize_ = _objSize;
	}

	public void SetUILabel(UILabel _lab)
	{
		oriLab_ = _lab;

		copyLab_.transform.position = oriLab_.transform.position;
		copyLab_.trueTypeFont = oriLab_.trueTypeFont;
		copyLab_.fontSize = oriLab_.fontSize;
		copyLab_.overflowMethod = UILabel.Overflow.ResizeFreely;
		copyLab_.transform.position = oriLab_.transform.position;

		copyLab_.text = " ";
		blankSize_ = copyLab_.localSize.x;


	}

	public void SetObjText(string _str)
	{
		objIndex_ = oriLab_.text.IndexOf(_str);
		objIndex_ = objIndex_ + _str.Length;


		// Example: an object 30 wide and a space 8 wide give Ceiling(3.75) = 4 spaces.
		int blankCount = (int)Math.Ceiling(objSize_ / blankSize_);
		string Str = string.Empty;
		for (int i = 0; i < blankCount; i++)
		{
			Str = Str + " ";
		}
		oriLab_.text = oriLab_.text.Insert(objIndex_, Str);
		Vector3 tempPos = copyLab_.transform.localPosition;



		// processedText holds the wrapped text with its line breaks; if the marker no longer
		// appears there, the object is hidden.
		string procText = oriLab_.processedText;
		objIndex_ = procText.IndexOf(_str);
		if (objIndex_ < 0)
		{
			objTra_.gameObject.SetActive(false);
			return;
		}

		// A line break before the marker moves the copy down one line height, and the measured
		// text then starts after the first such break.
		int beforeLineIndex = procText.Substring(0, objIndex_).IndexOf('\n');
		procText = oriLab_.processedText.Substring(beforeLineIndex + 1);

		if (beforeLineIndex > -1)
			tempPos.y -= copyLab_.localSize.y;

		copyLab_.text = procText;
		// Shifts the copy by half the width difference, matching the original label's horizontal
		// centring.
		tempPos.x += (oriLab_.localSize.x - copyLab_.localSize.x) / 2;
		copyLab_.transform.localPosition = tempPos;


		objIndex_ = procText.IndexOf(_str);
		objIndex_ = objIndex_ + _str.Length;
		// With a break remaining, the copy is first sized to that line; it then holds the text up
		// to the marker's end, and its width gives the object's x.
		int lineBreakIndex = procText.IndexOf('\n');
		if (lineBreakIndex >= 0)
		{
			copyLab_.pivot = UIWidget.Pivot.Top;
			copyLab_.text = procText.Substring(0, lineBreakIndex);
			copyLab_.MakePixelPerfect();
		}
		copyLab_.pivot = UIWidget.Pivot.TopLeft;
		copyLab_.text = procText.Substring(0, objIndex_);


		Vector3 tempObjPos = objTra_.localPosition;
		tempObjPos.x = tempPos.x + copyLab_.localSize.x;


		// If the object passes the label's right edge, half the overflow is taken off both the
		// object and the label.
		float lim = oriLab_.transform.localPosition.x + oriLab_.localSize.x - objSize_; //uilabel pos.x

		if (tempObjPos.x > lim)
		{
			float arrange = (tempObjPos.x - lim) / 2;
			tempObjPos.x -= arrange;


			Vector3 tempLabPos2 = oriLab_.transform.localPosition;
			tempLabPos2.x -= arrange;
			oriLab_.transform.localPosition = tempLabPos2;

		}

		tempObjPos.y += tempPos.y;

		objTra_.localPosition = tempObjPos;
	}

}
