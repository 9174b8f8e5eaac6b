/*
 * Lays out a label and a side widget on one row and can center the pair on the object's own
 * position. Set fits the label to its text and caps its width when limitLabelSize_ is on. It
 * places the widget right of the label or the label right of the widget, spacePos_ apart, records
 * the combined width in totalSize_ and moves the object left by half of it. Assigning text_ runs
 * the layout again.
 */
using UnityEngine;

public class uWidgetWithLabel : MonoBehaviour {

	enum eDirection
	{
		LEFT, RIGHT
	}

	[SerializeField]
	eDirection widgetDirection_;

	[SerializeField]
	bool center_ = true;

	

	[SerializeField]float spacePos_;
	
	[SerializeField]bool limitLabelSize_;
	[SerializeField]int maxLabelSize_;


	public float maxSize_	{ get { return totalSize_; } }
	float totalSize_;
	
	
	public UILabel labLabel_;
	public UIWidget widget_;

	public string text_
	{
		get
		{
			return labLabel_.text;
		}
		set
		{
			labLabel_.text	= value;
			Set();
		}
	}

	public void Set()
	{
		labLabel_.MakePixelPerfect();

		if (limitLabelSize_)
		{
			// Only caps above 2 apply; a wider label is switched to shrink its content into
			// maxLabelSize_.
			if (maxLabelSize_ > 2 && labLabel_.width > maxLabelSize_)
			{
				labLabel_.overflowMethod		= UILabel.Overflow.ShrinkContent;
				labLabel_.width					= maxLabelSize_;
				
			}
		}

		Vector3 lablePos	= labLabel_.cachedTransform.localPosition;
		Vector3 widgetPos	= widget_.cachedTransform.localPosition;
		Vector3 parentPos	= transform.localPosition;
		
		lablePos.x					= 0;
		widgetPos.x					= 0;
		


		labLabel_.cachedTransform.localPosition	= lablePos;
		widget_.cachedTransform.localPosition	= widgetPos;

		if (widget_.cachedGameObject.activeSelf)
		{
			// E.g. a label 100 wide, spacePos_ 10 and a widget 20 wide put the widget at x = 110,
			// give a total of 130 and, with center_ on, move the row to x = -65.
			if (widgetDirection_ == eDirection.RIGHT)
			{
				// LABEL L,, WIDGET R
				widgetPos.x					= lablePos.x + labLabel_.width + spacePos_;
				widget_.transform.localPosition	= widgetPos;
				totalSize_					= widgetPos.x + widget_.width;
				
				if (center_)
				{
					parentPos.x					= totalSize_ * 0.5f * -1;
				}
			}
			else
			{
				// WIDGET L,, LABEL R;
				lablePos.x					= widgetPos.x + widget_.width + spacePos_;
				labLabel_.transform.localPosition	= lablePos;
				totalSize_					= lablePos.x + labLabel_.width;
				
				if (center_)
				{
					parentPos.x					= totalSize_ * 0.5f * -1;
				}
				
			}
		}
		else
		{
			// With the widget hidden, the row is centered on the label alone whatever center_ is,
			// and totalSize_ keeps its previous value.
			parentPos.x					= labLabel_.width * 0.5f * -1;
		}
		
		transform.localPosition		= parentPos;
	}

	public void SetPos(Vector3 _pos)
	{
		transform.localPosition	= _pos;
	}

	public void SetActive(bool _active)
	{
		gameObject.SetActive(_active);
	}

	void Start()
	{
		Set();
	}
}
