/*
 * Drives three lobby cargo widgets: a bottom menu that swaps between the campaign and gp sub-menus
 * and shows the start cost, a car-change panel that compares stats, and a per-car list item.
 * uCargoItem reads owned cars and the selected car from GameManager's user data, and it checks
 * class-up availability through uUpgrade.CheckUpgrade. It passes a selection on to
 * uCargoList.Instance.ChangeCar. Init must run before CheckRC or the click handlers, since they
 * read the carTable_ and lock state that Init sets.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Cargo
{
	public class uBottomMenu : MonoBehaviour
	{
		[SerializeField]
		uWidgetWithLabel wwlStart_;

		[SerializeField]
		UISprite iconAsset_;

		public UISystem.Mode.Campaign.uBottomMenu campaignMenu_;

		public UISystem.Mode.GP.uBottomMenu gpMenu_;

		/// <summary>
		/// CAMPAIGN and LIMIT show the campaign menu, WGP shows the gp menu, and MULTIPLAY hides
		/// both. Any other mode leaves both menus as they were.
		/// </summary>
		public void SetMode(eGameMode _mode)
		{
			switch(_mode)
			{
			case eGameMode.CAMPAIGN:
			case eGameMode.LIMIT:
				campaignMenu_.gameObject.SetActive(true);
				gpMenu_.gameObject.SetActive(false);
				break;
                case eGameMode.WGP:
				campaignMenu_.gameObject.SetActive(false);
				gpMenu_.gameObject.SetActive(true);
				break;
			case eGameMode.MULTIPLAY:
				campaignMenu_.gameObject.SetActive(false);
				gpMenu_.gameObject.SetActive(false);
				break;
			}
		}

		/// <summary>
		/// PlayPoint and Ticket get their own icons, and every other ticket type falls back to the
		/// token icon. MakePixelPerfect resizes the sprite to the new image. The cost is padded to
		/// at least two digits, so 5 shows as "05" while 123 stays "123".
		/// </summary>
		public void SetStartButton(eTicketType _type, int _value)
		{
			if(_type == eTicketType.PlayPoint)
			{
				iconAsset_.spriteName = "icon_thunder_white";
			}
			else if(_type == eTicketType.Ticket)
			{
				iconAsset_.spriteName = "ticket_white";
			}
			else
			{
				iconAsset_.spriteName = "token_white";
			}

			iconAsset_.MakePixelPerfect();

			wwlStart_.text_ = _value.ToString("00");
		}
	}

	public class uCarChangeItem : MonoBehaviour
	{
		[SerializeField]
		uItemCarInfo_Mode carInfo_;

		[SerializeField]
		uCarStateItem_Compare[] carState_;

		[SerializeField]
		UILabel labRc_;

		/// <summary>
		/// Shows one car against its own maximum stats; every stat row receives the same current
		/// and max stat pair.
		/// </summary>
		public void Set(Revolt3.Car.CarTableData _carTable)
		{
			carInfo_.SetCar(_carTable);

			var myCarStat = _carTable.MajorStatWithReinforce;
			var stat = _carTable.GetMaxStat();

			for (int i = 0; i < carState_.Length; i++)
			{
				carState_[i].Set(myCarStat, stat);
			}
		}

		/// <summary>
		/// Compares the car being replaced with the new one. Each row gets the old stats, the new
		/// stats and the new car's maximum, and the label takes the high or low color by total
		/// score. Equal totals leave the label color as it was before.
		/// </summary>
		public void Set(Revolt3.Car.CarTableData _oldCarTable, Revolt3.Car.CarTableData _newCarTable)
		{
			carInfo_.SetCar(_newCarTable);

			var preCarStat = _oldCarTable.MajorStatWithReinforce;
			var addCarStat = _newCarTable.MajorStatWithReinforce;
			var maxCarStat = _newCarTable.GetMaxStat();

			for (int i = 0; i < carState_.Length; i++)
			{
				carState_[i].Set(preCarStat, addCarStat, maxCarStat, false);
			}

			if (addCarStat.TotalScore > preCarStat.TotalScore)
			{
				labRc_.color = Values.statHighColor_;
			}
			else if (preCarStat.TotalScore > addCarStat.TotalScore)
			{
				labRc_.color = Values.statLowColor_;
			}
		}
	}

	public class uCargoItem : MonoBehaviour
	{
		[SerializeField]
		UISprite bg_;

		[SerializeField]
		GameObject objSelect_;

		[SerializeField]
		GameObject objLock_;

		
		[SerializeField]
		uItemCarInfo_Cargo myCar_;

		[SerializeField]
		GameObject objNew_;

		[SerializeField]
		GameObject objUpgradeCar_;

		[SerializeField]
		UILabel labEnterRcValue_;
		
		
		/// <summary>
		/// Assigned only when the car is owned, so for a locked car it keeps its old value;
		/// OnClick_CarSelect guards this with haveCar_.
		/// </summary>
		int carJointID_;
		bool haveCar_ = false;
		
		Revolt3.Car.CarTableData carTable_;

		public int index_ = -1; //자기 자신의 인덱스
		
		public DelegateInt changeCar_; //카풀 선택시 콜백

		
		/// <summary>
		/// Does nothing when called again with the same index, even if the table differs; Reset
		/// refreshes the same slot instead. SetSelect runs before Set, so it sees objNew_ as the
		/// previous refresh left it.
		/// </summary>
		public void Init(Revolt3.Car.CarTableData _table, int _index)
		{
			if(index_ == _index)
			{
				return;
			}

			index_ = _index;

			carTable_ = _table;
			
			SetSelect();
			Set(_index);
		}

		private void Set(int _index)
		{
			myCar_.SetUpdate(uUpgrade.CheckUpgrade(carTable_));
			myCar_.SetCar(carTable_);
			
			// A new car hides the selection marker even when it is the selected car.
			if(carTable_.NewCar_ == true)
			{
				objNew_.SetActive(true);
				objSelect_.SetActive(false);
			}
			else
			{
				objNew_.SetActive(false);
			}

			//해당 타입의 자동차를 이미 소지한 경우
			if(GameManager.Instance.UserData.CheckHaveCar(carTable_.JointTable.ID) == true)
			{
				objLock_.SetActive(false);
				
				carJointID_ = carTable_.JointTable.ID;
				haveCar_ = true;
			}
			else
			{
				objLock_.SetActive(true);
				haveCar_ = false;
			}			
		}
		
		private void SetSelect()
		{
			bool _select = (carTable_.CarJointID == GameManager.Instance.UserData.SelectedCarTableData.CarJointID);

			//신차 구매 이펙트 시 선택 표시 강제로 꺼줌
            if(objNew_.activeSelf == true)
			{
				_select = false;
			}
			        
			objSelect_.SetActive(_select);
		}

		public void SetActive(bool _active)
		{
			this.gameObject.SetActive(_active);
		}

		/// <summary>
		/// Only unlocked cars can show the upgrade notice. With an enterRC of 1000 and a total
		/// score of 950, the notice shows "1000" and the car info is hidden. Locked cars, and
		/// scores at or above the threshold, show the car info instead.
		/// </summary>
		public void CheckRC(float _enterRC)
		{
			bool _active = false;

			if (objLock_.activeSelf == false)
			{
				_active = (carTable_.MajorStatWithReinforce.TotalScore < _enterRC);

				if (_active == true)
				{
					labEnterRcValue_.text = _enterRC.ToString();
				}
			}

			objUpgradeCar_.SetActive(_active);
			myCar_.SetActiveCarInfo(!_active);
		}

		public void OnClick_CarSelect()
		{
			// 소지하지 않은 카풀
			if(haveCar_ == false)
			{
				return;
			}

			if(objSelect_.activeSelf == true)
			{
				return;
			}

			// Reached only for an owned car that is not already marked as selected.
			uCargoList.Instance.ChangeCar(carJointID_);
		}

		public void OnClick_CarInfo()
		{
			var value = new uPopupCargo_Info.Value(carTable_);
			UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_CARGO_INFO, value);
		}

		/// <summary>
		/// Refreshes selection and state for the stored table without Init's same-index shortcut.
		/// It does nothing before the first Init.
		/// </summary>
		public void Reset()
		{
			if(index_ < 0 || carTable_ == null)
			{
				return;
			}

			SetSelect();
			Set(index_);
		}
	}
}
