/*
 * Builds a row of page dots from a template and highlights one page. Init clones objIndicator_
 * _pageSize times from left to right, spaced by sprite width plus spaceSize_. It centres the row
 * on this transform and selects _startPage through CurrentPage_. The setter turns the previous dot
 * off and the new one on, by sprite name or by colour depending on changeSprite_.
 */
using System.Collections.Generic;
using UnityEngine;

public class uPageIndicator : MonoBehaviour
{
	[SerializeField]
	private GameObject objIndicator_;
	public int pageSize_;
	public int spaceSize_;
	[SerializeField]
	private bool changeSprite_;
	[SerializeField]
	private string onSpriteName_;
	[SerializeField]
	private string offSpriteName_;

	/// <summary>
	/// Running x position for the next dot, advanced once per clone in Init.
	/// </summary>
	private Vector3 objPos_ = Values.vector3Zero_;
	private Vector3 initSize_ = Values.vector3One_;
	private Color colorSelect_ = Color.white;
	private Color colorOff_ = new Color32(85, 85, 85, 255);


	List<UISprite> indicators_;

	/// <summary>
	/// The previous index is range-checked, the new one is not, so value must lie in
	/// 0..indicators_.Count-1.
	/// </summary>
	public int CurrentPage_
	{
		set
		{
			// 이전 페이지를 끄고.
			if (currentPage_ > -1 && currentPage_ < indicators_.Count)
			{
				if (changeSprite_)
				{
					indicators_[currentPage_].spriteName = offSpriteName_;
				}
				else
				{
					indicators_[currentPage_].color = colorOff_;
				}
			}
			// 현재 페이지를 키고.
			if (changeSprite_)
			{
				indicators_[value].spriteName = onSpriteName_;
			}
			else
			{
				indicators_[value].color = colorSelect_;
			}

			// 현재 페이지에 쓴다.
			currentPage_ = value;
		}
	}


	int currentPage_;


	public void Init(int _pageSize, int _startPage)
	{
		objIndicator_.SetActive(false);

		indicators_ = new List<UISprite>();
		for (int i = 0; i < _pageSize; i++)
		{
			Transform tra = GameObject.Instantiate(objIndicator_).transform;
			tra.parent = transform;
			tra.localScale = initSize_;
			tra.localPosition = objPos_;
			tra.gameObject.SetActive(true);

			UISprite sprite = tra.GetComponent<UISprite>();
			if (changeSprite_)
			{
				sprite.spriteName = offSpriteName_;
			}
			else
			{
				sprite.color = colorOff_;
			}


			indicators_.Add(sprite);

			objPos_.x += (sprite.width + spaceSize_);

		}

		Vector3 posTemp = transform.localPosition;
		// Example: three 20-wide dots with spaceSize_ 10 leave objPos_.x at 90; dropping the
		// trailing gap gives 80, so the row moves 40 left to centre.
		posTemp.x = ((objPos_.x - spaceSize_) / 2) * -1;
		transform.localPosition = posTemp;

		CurrentPage_ = _startPage;
	}
}
