/*
 * Extends the car info card for mode screens. It shows the car's state and score when the user has
 * the car's kit or the car itself, and a no-kit message otherwise. The info button opens the cargo
 * popup for the car currently held by the card.
 */
using UnityEngine;
using MyData;
using MyData.Data;
using Revolt3.Car;


namespace UISystem
{
	using Revolt3;

	public class uItemCarInfo_Mode : uItemCarInfo
	{
		[SerializeField] private GameObject objCarState_ = null;
		[SerializeField] private GameObject objNoKitMsg_ = null;
		[SerializeField] private UILabel labRcValue_ = null;

		protected override void SetKit()
		{
			// The base kit setup runs first; this override only adds the ownership-dependent
			// parts.
			base.SetKit ();

			// Either condition is enough: at least one kit of the body's kit ID in the inventory,
			// or the car joint ID already owned.
			bool haveKits = GameManager.Instance.UserData.GetInvenCount (carTable_.BodyTable.CarKitID) > 0 || GameManager.Instance.UserData.CheckHaveCar (new int[] { carTable_.CarJointID });
			objCarState_.SetActive (haveKits);
			objNoKitMsg_.SetActive (!haveKits);

			if (haveKits)
			{
				UIState majorState = carTable_.MajorStatWithReinforce;
				// The score is cast to int, so any fraction is dropped, and "0" prints it with no
				// separators.
				labRcValue_.text = ((int)majorState.TotalScore).ToString ("0");
			}
		}

		public void OnClick_Info()
		{
			uPopupCargo_Info.Value value = new uPopupCargo_Info.Value (carTable_);
			UIManager.Instance.OpenSubUI (eSubUI.SU_POPUP_CARGO_INFO, value);
		}

		/// <summary>
		/// Calls the base release first, then drops this subclass's own references.
		/// </summary>
		public override void Release()
		{
			base.Release ();

			objCarState_ = null;
			objNoKitMsg_ = null;
			labRcValue_ = null;
		}
	}
}
