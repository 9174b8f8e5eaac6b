/*
 * Colors a race-mode button as selected or not. Box, background and gradation colors come from
 * two-entry arrays indexed by eState, while the label and icon switch between white and a set
 * dimmed color.
 */
using UnityEngine;
using MyData;
using MyData.Data;

namespace UISystem.Mode
{

	public class uRaceModeBtn : MonoBehaviour
	{
		[SerializeField]
		private UISprite box_;
		[SerializeField]
		private UISprite bg_;
		[SerializeField]
		private UISprite gradation_;
		
		[SerializeField]
		private Color notSelectColor_;
		
		/// <summary>
		/// Entry 0 is the selected color and entry 1 is the unselected color, so each of these
		/// arrays needs at least two entries.
		/// </summary>
		[SerializeField]
		private Color[] boxColor_ = new Color[2];
		[SerializeField]
		private Color[] bgColor_ = new Color[2];
		[SerializeField]
		private Color[] gradationColor_ = new Color[2];


		[SerializeField]
		private TweenAlpha tw_select_ = null;

		[SerializeField]
		private UILabel labName_ = null;
		[SerializeField]
		private UISprite icon_ = null;

		public void Select(bool _select)
		{
			// Stops the selection tween first so that it cannot overwrite the colors set below.
			tw_select_.enabled = false;

			if (_select) {
				labName_.color = icon_.color = Values.white_;
				box_.color = boxColor_ [(int)eState.Select];
				bg_.color = bgColor_ [(int)eState.Select];
				gradation_.color = gradationColor_ [(int)eState.Select];
			} else {
				box_.color = boxColor_ [(int)eState.NotSelect];
				bg_.color = bgColor_ [(int)eState.NotSelect];
				gradation_.color = gradationColor_ [(int)eState.NotSelect];

				labName_.color = icon_.color = notSelectColor_;
			}
		}

		/// <summary>
		/// The numeric values are array indexes into the color arrays, so reordering the members
		/// would swap the colors.
		/// </summary>
		private enum eState
		{
			Select = 0,

			NotSelect
		}
	}
}
