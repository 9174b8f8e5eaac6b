/*
 * One line of a level-up message. Set either fills the label with a reward icon and "+amount" or
 * hides the icon and shows text, and Play restarts the position tween only when the object is
 * active.
 */
using UnityEngine;
using Data = MyData.Data;

namespace UISystem
{
	public class uLevelUpRewardMsg : MonoBehaviour
	{
		[SerializeField]
		uWidgetWithLabel	msg_;

		[SerializeField]
		TweenPosition		tween_;

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void Set(Data.eRewardType _Type, int _Value)
		{
			UISprite icon	= (UISprite)msg_.widget_;
			icon.spriteName	= Revolt3.Constants.GetRewardIconName(_Type);

			msg_.text_  	= Values.MakeString("+", _Value.ToString("#,0"));

			gameObject.SetActive(true);
		}

		public void Set(string _Desc)
		{
			msg_.widget_.cachedGameObject.SetActive(false);

			msg_.text_	= _Desc;
			
			gameObject.SetActive(true);
		}

		/// <summary>
		/// Unlike the other overloads this one does not activate the object, so Play does nothing
		/// unless the object was already active.
		/// </summary>
		public void Set(Data.eOpenSystemType _Type)
		{			
			msg_.widget_.cachedGameObject.SetActive(false);
			msg_.text_ = 	Revolt3.GameManager.GetEnumString(_Type.ToString());
		}

		public void Play()
		{
			if (!gameObject.activeSelf)
			{
				return;
			}
			
			tween_.ResetToBeginning();
			tween_.PlayForward();
		}
	}
}
