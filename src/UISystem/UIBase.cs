/*
 * Defines the base types the UI manager works with. UIBase gives every screen show/hide,
 * reparenting, and overridable open, close and reopen coroutines. MainUIBase and SubUIBase add a
 * type ID and close behaviour for full screens and for stacked popups. OpenSubUIValue pairs a
 * sub-UI type with its argument, and UIValueBase is the root of all open arguments.
 */
using System.Collections;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// UI 베이스.
	/// </summary>
	public abstract class UIBase : MonoBehaviour
	{
		#region Values
		private GameObject go_ = null;
		protected Transform trans_ = null;
		#endregion

		#region Implementations
		public void EnableUI()
		{
			// The GameObject is fetched on first use and cached for later calls.
			if (go_ == null) {
				go_ = gameObject;
			}
			go_.SetActive(true);
		}

		public void DisableUI()
		{
			if (go_ == null) {
				go_ = gameObject;
			}
			go_.SetActive(false);
		}

		/// <summary>
		/// 초기화 여기서
		/// </summary>
		public virtual IEnumerator OnOpen(UIValueBase _value) { yield return null; }

		/// <summary>
		/// Close 가 완료 됬을때 호출 될 Function
		/// </summary>
		public virtual IEnumerator OnClose() { yield return null; }

		/// <summary>
		/// 동일 UI가 이미 열려 있을 경우 초기화해줄 때! BUG 2252
		/// </summary>
		public virtual IEnumerator OnReopen() { yield return null; }

		/// <summary>
		/// 부모 UI를 가릴건지 정한다.
		/// </summary>
		public virtual bool IsHideParentUI() { return false; }

		public void SetParent(Transform _parent)
		{
			if (trans_ == null) {
				trans_ = transform;
			}

			// Local position, rotation and scale are reset after reparenting, so the UI does not
			// keep offsets from its previous parent.
			trans_.parent = _parent;
			trans_.localPosition = Values.vector3Zero_;
			trans_.localRotation = Values.rotateZero_;
			trans_.localScale = Values.vector3One_;
		}

		public virtual bool IsDestroyAtClose() { return true; }

		public virtual void OnBtnClose() { }

		public virtual void OnKeyEscape() { }
		#endregion
	}

	/// <summary>
	/// MAIN UI
	/// </summary>
	public class MainUIBase : UIBase
	{
		#region Values
		#endregion

		#region Implementations
		public virtual eMainUI GetUIType() { return eMainUI.MU_NONE; }

		public override void OnBtnClose()
		{
			UIManager.Instance.CloseMainUI(1);
		}

		public override void OnKeyEscape()
		{
			uExitMenu.Instance.Event_CancelBtn();
		}
		#endregion
	}

	/// <summary>
	/// OpenSubUI 할때 MainDATA를 Send하기 위한 class
	/// </summary>
	public class OpenSubUIValue
	{
		#region Values
		public eSubUI subUI_;
		public UIValueBase subUIValue_;
		#endregion

		#region Implementations
		public OpenSubUIValue(eSubUI _subUI, UIValueBase _value = null)
		{
			subUI_ = _subUI;
			subUIValue_ = _value;
		}
		#endregion
	}

	/// <summary>
	/// SUB UI
	/// </summary>
	public class SubUIBase : UIBase
	{
		#region Values
		[HideInInspector]
		public int SubUIIndex_;
		#endregion

		#region Implementations
		public virtual eSubUI GetUIType() { return eSubUI.SU_NONE; }

		public override void OnBtnClose()
		{
			UIManager.Instance.CloseSubUI(1, null);
		}

		public virtual void OnBtnCloseAll() {
			UIManager.Instance.CloseSubUIAll();
		}

		public override void OnKeyEscape()
		{
			// Escape on a sub UI closes it the same way its close button does.
			OnBtnClose();
		}

		public void SetPopupBg(UISprite _bg)
		{
			// The background moves to this popup's parent, not under the popup, so it sits beside
			// it. trans_ must already be set, which SetParent does.
			_bg.cachedTransform.parent = trans_.parent;
			_bg.ParentHasChanged();
			if (_bg.cachedGameObject.activeSelf == false) {
				_bg.cachedGameObject.SetActive(true);
			}
		}
		#endregion
	}

	public abstract class UIValueBase {}
}
