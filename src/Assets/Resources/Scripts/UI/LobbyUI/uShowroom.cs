/*
 * Presents a newly obtained car. OnOpen loads the UI sound bundle, the showroom car and its body
 * resources in order, waiting frame by frame for each. It then plays the assembly animation and
 * only afterwards shows the share button and stats. OnClose releases the body and, when the stat
 * panel reports that the player chose the new car, asks the server to select it and waits until
 * the main car is swapped before showing it again. Sharing uploads a screenshot with text built
 * from the car and the nickname.
 */
using UnityEngine;
using System.Collections;

using Revolt3;
using Revolt3.Car;

using MyData.Data;
using Revolt3.UI;

namespace UISystem
{
	public class uShowroom : MainUIBase
	{
		[SerializeField]
		Showroom.uNewCarStat carStat_;

		[SerializeField]
		GameObject objBtnShare_;

		/// <summary>
		/// Set during OnOpen and read by OnClose and OnClick_Share.
		/// </summary>
		NewCarValue myValue_;

		bool changeCarComplete_ = false;

		override public eMainUI GetUIType() { return eMainUI.MU_SHOWROOM; }

		override public IEnumerator OnOpen(UIValueBase _value)
		{
			objBtnShare_.SetActive(false);
			GameManager.Instance.ShowLoading(true);
			
			// A null value logs an error and stops the open before anything is loaded.
			if(_value == null)
			{
				Debug.LogError("Showroom value is null!!!!!");
				yield break;
			}

			yield return StartCoroutine(SoundMgr.Instance.LoadBundleUISound(SoundMgr.eUISound.Upgrade));

			yield return new WaitForEndOfFrame();

			myValue_ = (NewCarValue)_value;

			var _carTable = GameManager.Instance.UserData.GetHaveCarTable(myValue_.jointID_);

			yield return StartCoroutine(LobbyManager.Instance.LoadShowroomCar(_carTable));

			var _bodyLoading = false;
			// The resource load reports through a callback, so the flag is polled once per frame
			// until the callback fires.
			uShowroomCar.Instance.LoadCarResource(_carTable, ()=>
			{
				_bodyLoading = true;
			});
			while(!_bodyLoading)
			{
				yield return new WaitForEndOfFrame();
			}
			
			yield return StartCoroutine(uShowroomCar.Instance.SetMyCar());
			yield return new WaitForEndOfFrame();
			
			UIMainCar.Ins.SetActiveMyCar(false);
			
			// The share button and stats appear only when the assembly animation finishes.
			uShowroomCar.Instance.PlayAni_AssembleCar(()=>
			{
				objBtnShare_.SetActive(true);

				if(myValue_ != null)
				{
					carStat_.Set(myValue_);
				}
			});
			
			LobbyManager.Instance.ShowroomUISetting();
					
			yield return new WaitForEndOfFrame();
			
			GameManager.Instance.ShowLoading(false);
		}
		
		override public IEnumerator OnClose()
		{
			changeCarComplete_ = false;

			GameManager.Instance.IsAutoNewCarOff = false;
			
			if(uShowroomCar.Instance != null)
			{
				uShowroomCar.Instance.ReleaseCarBody();
			}
			
			yield return new WaitForEndOfFrame();
			
			// The selection is sent to the server only when the stat panel flagged a change. A
			// refused request, or a missing main car, skips the swap but still ends the wait.
			if(carStat_.newCarChange_ == true)
			{
				GameManager.Instance.ShowLoading(true);
				NetworkManager.Instance.CarSelect(myValue_.jointID_, (_change)=>
                {
					if(_change == true && UIMainCar.Ins != null)
					{
						GameManager.Instance.UserData.SelectedMyCarJoint = myValue_.jointID_;

						UIMainCar.Ins.ChangeCar(()=>
						{
							changeCarComplete_ = true;
							GameManager.Instance.ShowLoading(false);
						});
					}
					else
					{
						changeCarComplete_ = true;
					}						
                });
			}
			else
			{
				changeCarComplete_ = true;
			}
			
			while (changeCarComplete_ == false)
			{
				yield return new WaitForEndOfFrame();
			}
			
			UIMainCar.Ins.SetActiveMyCar(true);
			
			yield return new WaitForEndOfFrame();
		}
		
		/// <summary>
		/// On success it shows the share confirmation. On failure it shows the returned message
		/// under the platform-bind title when there is one, and otherwise the generic error popup
		/// for the result code.
		/// </summary>
		void CallbackUpload(NetworkManager.HttpResult _err, string _ErrorMsg ="")
		{
			if(_err == NetworkManager.HttpResult.SUCCESS)
			{
				var value = new uMsgBox_Ok.Value(Constants.STR.FBShare_Success);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, value);
			}
			else
			{
				if(_ErrorMsg.Length > 0)
				{
					UIManager.OpenPopup(Revolt3.Constants.STR.Title_FaceBookPlatformBind, _ErrorMsg);
				}
				else
				{
					UIManager.OpenErrorPopup(_err);
				}
			}
		}
		public void OnClick_Share()
		{
			var carTable = GameManager.Instance.UserData.GetHaveCarTable(myValue_.jointID_);

			// The body type is upper-cased and the body name localized before they fill the share
			// text format along with the nickname.
			string _shape = carTable.BodyTable.BodyType.ToString().ToUpper();
			string _body = GameManager.GetString(carTable.BodyTable.CarBodyName);
			string _desc = string.Format(Constants.STR.FBShare_Showroom_Desc, GameManager.Instance.UserData.Nickname, _shape, _body);
			FaceBookMgr.Ins.UploadScreenShot(_desc, CallbackUpload);
		}
	}
}
