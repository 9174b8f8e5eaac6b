using System.Collections;
using UnityEngine;

namespace UISystem
{
	/// <summary>
	/// The first main screen (GameManager.startUI_): the Dorsaren logo, shown for a while, then the download screen.
	/// </summary>
	public class uLogoDorsaren : MainUIBase
	{
		[SerializeField]
		private GameObject objLogo_;

		[SerializeField]
		private float showTime_ = 3f;

		public override eMainUI GetUIType()
		{
			return eMainUI.MU_LOGO_DORSAREN;
		}

		public override IEnumerator OnOpen(UIValueBase _value)
		{
			objLogo_.SetActive(true);
			StartCoroutine(CorMoveDownload());

			yield return null;
		}

		// No exit menu over the logo.
		public override void OnKeyEscape()
		{
		}

		IEnumerator CorMoveDownload()
		{
			yield return new WaitForSeconds(showTime_);

			while (UIManager.Instance.OpenMainUI(eMainUI.MU_DOWNLOAD) == false)
			{
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
