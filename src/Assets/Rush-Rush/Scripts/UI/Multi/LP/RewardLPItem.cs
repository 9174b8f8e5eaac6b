using UnityEngine;
using Revolt3;
using Revolt3.Library;
using Revolt3.Mode;
using MyData.Data;

namespace Revolt3.UI.Multi
{	
	/// <summary>
	/// LP 보상 항목
	/// </summary>
	public class RewardLPItem : MonoBehaviour
	{
        /// <summary>
        /// Left BG
        /// </summary>
        public UISprite Sprite_LeftBG;

        /// <summary>
        /// Right BG
        /// </summary>
        public UISprite Sprite_RightBG;

		/// <summary>
		/// " POINT "
		/// </summary>
		public UILabel Label_Title_POINT;

		/// <summary>
		/// " Completion "
		/// </summary>
		public UILabel Label_Title_Completion;

		/// <summary>
		/// LP 양
		/// </summary>
		public UILabel Label_LP;
		
		/// <summary>
		/// BP 양
		/// </summary>
		public UILabel Label_BP;


		/// <summary>
		/// Titles are written once in Start, so later Set calls do not touch them.
		/// </summary>
		void Start ()
		{
			SetText();
		}

		/// <summary>
		/// Each title label is optional and is skipped when it is not assigned.
		/// </summary>
		void SetText()
		{
			if (Label_Title_POINT)
				Label_Title_POINT.text = Constants.STR.POINT;

			if (Label_Title_Completion)
				Label_Title_Completion.text = GameManager.GetString(Constants.STR.Completion_comma);
		}

		/// <param name="_Table"></param>
		public void Set(RV3_MultiplayLPRewardTable _Table)
		{
			// 완료 체크
			if (Singleton<MultiMgr>.Instance.Info_.CurrentLP < _Table.LPValue)
			{
                // 배경
                if(Sprite_LeftBG)
                    Sprite_LeftBG.spriteName = "race-rewared_backboared1";

                // An entry below the current LP uses the plain background and hides the completion
                // title.
                if (Sprite_RightBG)
                    Sprite_RightBG.spriteName = "race-rewared_backboared2";

                // 완료
                Label_Title_Completion.gameObject.SetActive(false);
            }
			else
			{
                // 배경
                if (Sprite_LeftBG)
                    Sprite_LeftBG.spriteName = "race-rewared_completion_backboared1";

                if (Sprite_RightBG)
                    Sprite_RightBG.spriteName = "race-rewared_completion_backboared2";

                // An entry counts as completed once the current LP reaches its LPValue, so
                // equality already counts.
                Label_Title_Completion.gameObject.SetActive(true);
            }

			// LP 양
			if (Label_LP)
				Label_LP.text = _Table.LPValue.ToString("###,##0");
			
			// BP 양
			if (Label_BP)
				Label_BP.text = _Table.LPRewardValue.ToString("###,##0");
		}

	}
}
