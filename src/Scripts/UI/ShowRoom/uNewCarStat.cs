/*
 * Slide-in panel shown for a newly obtained car or a class-up. Set looks up the owned car by joint
 * ID and fills its name, class icon, body type and stat bars. It then picks the messages and shows
 * either an OK button or Yes/No buttons. Both answers return to the lobby main UI, leaving
 * newCarChange_ to tell whether the car should be switched.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;

namespace UISystem.Showroom
{
	public class uNewCarStat : MonoBehaviour
	{
		[SerializeField] TweenPosition twPos_;

		[SerializeField] UILabel labTitleMsg_;
		[SerializeField] UILabel labBottomMsg_;

		[SerializeField] UILabel labName_;
		[SerializeField] UISprite iconClass_;
		[SerializeField] GameObject[] bodyType_;
		[SerializeField] uCarStateItem[] stateItem_;

		[SerializeField] GameObject objBtnYesOrNo_;
		[SerializeField] GameObject objBtnOk_;

		CarTableData carTable_;
		bool isSelectedCar_;
		public bool newCarChange_ = false;

		public void Set(NewCarValue _value)
		{
			carTable_ =  GameManager.Instance.UserData.GetHaveCarTable(_value.jointID_);
			labName_.text = GameManager.GetString(carTable_.BodyTable.CarBodyName);
			iconClass_.spriteName = Constants.GetCarClassIcon(carTable_);
			SetBodyType((int)carTable_.BodyTable.BodyType);

			UIState l_curUIState = carTable_.MajorStatWithReinforce;
			UIState l_maxUIState = carTable_.GetMaxStat();
			for(int i=0; i < stateItem_.Length; i++)
			{
				// Every stat item receives the same current stats, including reinforcement, and
				// the same maximum stats.
				stateItem_[i].Set(l_curUIState, l_maxUIState);
			}

			// The new-car branch does not assign isSelectedCar_, so it keeps its earlier value,
			// which is false on a fresh component.
			if(_value.isNewCar_)
			{
				labTitleMsg_.text = Constants.STR.Showroom_NewCar_Title;
				labBottomMsg_.text = Constants.STR.Showroom_NewCar_Msg;
			}
			else
			{
				isSelectedCar_ = GameManager.Instance.UserData.SelectedMyCarJoint == _value.jointID_;
				labTitleMsg_.text = Constants.STR.Showroom_ClassUp_Title;
				if(isSelectedCar_) labBottomMsg_.text = Constants.STR.Showroom_SelectedCar;
				else labBottomMsg_.text = Constants.STR.Showroom_ClassUp_Msg;
			}

			// The OK button appears only for the already selected car; otherwise Yes/No asks
			// whether to switch.
			objBtnOk_.SetActive(isSelectedCar_);
			objBtnYesOrNo_.SetActive(!isSelectedCar_);
			
			twPos_.PlayForward();
		}


		void SetBodyType(int _type)
		{
			for(int i=0;i<bodyType_.Length;i++)
			{
				// BodyType is one-based, so type 2 lights bodyType_[1] and hides the rest. Type 0
				// or a value beyond the array hides all of them.
				if(_type -1 == i) bodyType_[i].SetActive(true);
				else bodyType_[i].SetActive(false);
			}
		}

		public void OnClick_Yes()
		{
			// Yes requests a change only when this car is not already the selected one.
			newCarChange_ = !isSelectedCar_;
			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY, null, true, new OpenSubUIValue[0]);
		}
		public void OnClick_No()
		{
			newCarChange_ = false;
			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY, null, true, new OpenSubUIValue[0]);
		}
	}
}
