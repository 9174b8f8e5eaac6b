using System.Collections;
using Boomlagoon.JSON;
using Revolt3;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// 쿠폰 입력 (uAboutMenu). 쿠폰 보상은 우편함으로 지급된다.
	/// </summary>
	public class uPopupCoupon : SubUIBase
	{
		#region UI
		[SerializeField] UIInput inputCode_;
		#endregion

		#region OVERRIDE
		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_COUPON; }

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			inputCode_.value = string.Empty;
			return base.OnOpen(_value);
		}
		#endregion

		#region UI_Events
		public void OnClick_Ok()
		{
			NetworkManager.Instance.SendEventCoupon(inputCode_.value, ReceiveCoupon);
		}
		#endregion

		void ReceiveCoupon(NetworkManager.HttpResult _err, JSONObject _json)
		{
			if (_err == NetworkManager.HttpResult.OK)
			{
				GameManager.Instance.UserData.newMailCount_ = (int)_json.GetNumber("msgcount");
				inputCode_.value = string.Empty;

				uMsgBox_Ok.Value msgValue = new uMsgBox_Ok.Value(Constants.STR.VP_ReceiveEventItem_Success_Title, Constants.STR.VP_ReceiveEventItem_Success_Msg, null);
				UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_OK, msgValue);
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}
	}
}
