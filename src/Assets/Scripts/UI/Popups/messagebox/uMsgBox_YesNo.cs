/*
 * A two-button confirmation box. OnOpen fills the title and message from the Value and picks the
 * button captions by button type. However the box closes, the UI manager receives either the
 * yes-callback or the no-callback. A flag that only the Yes button sets decides which one, so
 * closing by any other route counts as No.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uMsgBox_YesNo : SubUIBase
    {
        #region Component

        [SerializeField] private UILabel
        labTitle_,
        labMsg_,
        labYes_,
        labNo_;

        #endregion

        private Value       myValue_;
        private bool        onClickYes_;

        #region Public SubUIBase

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_YESNO;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value) _value;
            // The flag is reset on every open so that a Yes from an earlier showing cannot carry
            // over.
            onClickYes_ = false;

            labTitle_.text = myValue_.title_;
            labMsg_.text = myValue_.msg_;

            // Any button type other than these two leaves the captions as they were.
            if(myValue_.buttonType_ == eCautionButtonType.YES_NO)
            {
                labYes_.text = Revolt3.Constants.STR.YES;
                labNo_.text  = Revolt3.Constants.STR.NO;
            }
            else if(myValue_.buttonType_ == eCautionButtonType.CONFIRM_CANCLE)
            {
				labYes_.text = Revolt3.Constants.STR.Confirm;
				labNo_.text  = Revolt3.Constants.STR.Cancel;
            }

            return base.OnOpen(_value);
        }

        #endregion

        #region Public

        public void OnClick_Yes()
        {
            onClickYes_ = true;
            OnBtnClose();
        }

        public void OnClick_No()
        {
            OnBtnClose();
        }

        /// <summary>
        /// onNoButton_ defaults to null, so a No close without a callback passes null to
        /// CloseSubUI.
        /// </summary>
        public override void OnBtnClose()
        {
            if(onClickYes_)
            {
                UIManager.Instance.CloseSubUI(myValue_.onYesButton_);
            }
            else
            {
                UIManager.Instance.CloseSubUI(myValue_.onNoButton_);
            }
        }

        #endregion


        public class Value : UIValueBase
        {
            /// <summary>
            /// These templates wrap text in an NGUI colour tag, so the title and message are stored
            /// already wrapped.
            /// </summary>
            private readonly string msgForm_ = "[A7A4A4FF]{0}";
            private readonly string titleMsgForm = "[D0CBCBFF]{0}";

            public string                   title_;
            public string                   msg_;
            public eCautionButtonType       buttonType_;
            public DelegateDefault          onYesButton_     = null;
            public DelegateDefault          onNoButton_      = null;

            /// <summary>
            /// This form leaves msg_ null. The message label shows null unless SetMsg is called
            /// before the box opens.
            /// </summary>
            public Value(string _title, eCautionButtonType _buttonType, DelegateDefault _onYesButton, DelegateDefault _onNoButton = null)
            {
                buttonType_ = _buttonType;
                onYesButton_ = _onYesButton;
                onNoButton_ = _onNoButton;

                title_   = string.Format(titleMsgForm, _title);
            }

            public Value(string _title, string _msg, eCautionButtonType _buttonType, DelegateDefault _onYesButton, DelegateDefault _onNoButton = null)
            {
                buttonType_  = _buttonType;
                onYesButton_ = _onYesButton;
                onNoButton_  = _onNoButton;

                title_   = string.Format(titleMsgForm, _title);
                msg_     = string.Format(msgForm_, _msg);
            }

            /// <summary>
            /// Applies the same colour wrapping as the constructor. Calling it on a Value that is
            /// already shown does not update the label, because OnOpen copies msg_ only once.
            /// </summary>
            public void SetMsg(string _msg)
            {
                msg_    = string.Format(msgForm_, _msg);
            }
        }
    }
}
