using UnityEngine;
using System.Collections;
using MyData.Data;
using Boomlagoon.JSON;
using Revolt3;
using Revolt3.Mode;

namespace UISystem
{
	/// <summary>
	/// WGP 등급(D, C, B) 선택. C, B 등급은 그 등급으로 시작하는 차를 가지면 열린다.
	/// </summary>
	public class uPopupModeSelectWgpRank : SubUIBase
	{
		[SerializeField] GameObject objLockC_;
		[SerializeField] GameObject objLockB_;

		bool IsSend_ = false;

		public override eSubUI GetUIType() { return eSubUI.SU_POPUP_SELECT_WGP_RANK; }

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			TryUnlock();
			return base.OnOpen(_value);
		}

		/// <summary>
		/// 잠긴 등급이 열렸는지 보유 차량으로 다시 확인한다.
		/// </summary>
		public void TryUnlock()
		{
			SetLock();
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(GPMgr.Instance.CheckClassUnlock(SetLock));
			}
		}

		void SetLock()
		{
			objLockC_.SetActive(!GPMgr.Instance.unlockedClassC);
			objLockB_.SetActive(!GPMgr.Instance.unlockedClassB);
		}

		public void OnClick_D() { SelectRank(eCarRankType.D); }

		public void OnClick_C()
		{
			if (GPMgr.Instance.unlockedClassC) SelectRank(eCarRankType.C);
		}

		public void OnClick_B()
		{
			if (GPMgr.Instance.unlockedClassB) SelectRank(eCarRankType.B);
		}

		void SelectRank(eCarRankType _rank)
		{
			if (IsSend_) return;
			IsSend_ = true;

			GPMgr.Instance.curGpxCarRank = _rank;
			GPMgr.Instance.SendWGPInfo(_rank.ToString(), ReceiveWGPInfo);
		}

		void ReceiveWGPInfo(NetworkManager.HttpResult _err, JSONObject _json)
		{
			IsSend_ = false;

			if (_err == NetworkManager.HttpResult.OK)
			{
				GPMgr.Instance.WGPInfo_.FromJsonObject(_json);
				UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_MODE_WGP, null);
			}
			else
			{
				UIManager.OpenErrorPopup(_err);
			}
		}
	}
}
