/*
 * Shows one limit-mode stage button and opens its popup when clicked. Set reads the stage's
 * campaign clear state, picks the locked, unlocked or cleared look, then loads the stage's table
 * row. SetUnlockBtn sets unlockStage_ before calling SetClearBtn, which reads that flag to decide
 * whether the ring tween plays. OnClick_Select then passes the stored row to the popup.
 */
using UnityEngine;
using Constants = Revolt3.Constants;

namespace UISystem.LimitStageSelect
{
    /// <summary>
    /// limit stage selector
    /// </summary>
    public class uStageItem : MonoBehaviour
    {
        //****************************************************
        //field
        [SerializeField] UISystem.ChapterSelect.uPathItem pathItem_;

        /// <summary>
        /// Null until Set runs; OnClick_Select wraps it in the popup's value.
        /// </summary>
        MyData.Data.RV3_CampaignModeTable Table_;

        [SerializeField] private UISprite sprClear_;
        [SerializeField] private UILabel labClear_;
        [SerializeField] private TweenRotation twRing_;

        /// <summary>
        /// Only ever set to true, and only in SetUnlockBtn.
        /// </summary>
        private bool unlockStage_;

        //field
        //****************************************************

        //****************************************************
        //function
        public void Set(int _TableID)
        {
            int _Clear = Revolt3.GameManager.Instance.UserData.GetCampaignClearState(_TableID);

            // A state of -1 gives the locked look, 0 the unlocked look, and any other value the
            // cleared look.
            if(_Clear == -1)
            {
                SetClearBtn(false);
            }
            else if(_Clear == 0)
            {
                SetUnlockBtn();
            }
            else
            {
                SetClearBtn(true);
            }

            Table_ = MyData.Data.DataManager.GetRV3_CampaignModeTable(_TableID);
        }

        void SetUnlockBtn()
        {
            // Must come before SetClearBtn(false), or the ring tween would be disabled instead of
            // played.
            unlockStage_ = true;
            SetClearBtn(false);

            if(pathItem_ != null)
            {
                pathItem_.PathPlay();
            }
        }

        protected virtual void SetClearBtn( bool _clear )
        {
            // This label's active state also serves as the cleared flag that OnClick_Select
            // checks.
            labClear_.cachedGameObject.SetActive( _clear );

            if(_clear)
            {
                twRing_.ResetToBeginning();
                twRing_.PlayForward();
                sprClear_.spriteName = "icon_limit_stage-n_off";

                if(pathItem_ != null)
                {
                    pathItem_.PathStop();
                }
            }
            else
            {
                twRing_.ResetToBeginning();

                if(unlockStage_)
                {
                    twRing_.PlayForward();
                }
                else
                {
                    twRing_.enabled = false;
                }

                sprClear_.spriteName = "icon_2";
            }
        }

        public void OnClick_Select()
        {
            // The popup opens only if the stage is cleared, unlocked, or IsCampaignEnter is true.
            if( !labClear_.cachedGameObject.activeSelf && !unlockStage_ && !Revolt3.GameManager.Instance.IsCampaignEnter )
                return;

            uLimit_Main.LimitValue limitMainValue = new uLimit_Main.LimitValue( Table_ );
            UISystem.UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_LIMIT_MAIN, limitMainValue);
        }

        //function
        //****************************************************
    }
}
