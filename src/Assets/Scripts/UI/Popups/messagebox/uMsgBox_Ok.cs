/*
 * A single-button message box. OnOpen copies the title and message from its Value. OK, and any
 * other OnBtnClose call, hand the Value's callback to the UI manager's close.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uMsgBox_Ok : SubUIBase
    {
        [SerializeField] private UILabel labTitle_;
        [SerializeField] private UILabel labMsg_;
        [SerializeField] private UILabel labOk_;

        private Value myValue_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_OK;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value) _value;

            labTitle_.text = myValue_.title_;
            labMsg_.text   = myValue_.msg_;

            return base.OnOpen(_value);
        }

        public void OnClick_Ok()
        {
            OnBtnClose();
        }


        public override void OnBtnClose()
        {
            // myValue_ is set only in OnOpen. Before the first open it is null, so the base close
            // runs without a callback.
            if(myValue_ != null)
            {
                UIManager.Instance.CloseSubUI(myValue_.onCallBack_);
            }
            else
            {
                base.OnBtnClose();
            }
        }

        public class Value : UIValueBase
        {
            public string title_;
			public string msg_;
			public DelegateDefault onCallBack_;

            /// <summary>
            /// The one-message form sets the title to an empty string, which leaves the title label
            /// blank.
            /// </summary>
            public Value(string _msg, DelegateDefault _onCallBack = null)
            {
				onCallBack_ = _onCallBack;
				title_ = string.Empty;
                msg_   = _msg;
            }

			public Value(string _title, string _msg, DelegateDefault _onCallBack = null)
			{
				onCallBack_ = _onCallBack;
				title_= _title;
				msg_= _msg;
			}
        }
    }
}
