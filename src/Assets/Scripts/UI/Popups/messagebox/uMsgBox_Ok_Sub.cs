/*
 * A message box with a title, a main message and a secondary message, all copied from its Value on
 * open. OK, and any other OnBtnClose call, pass the Value's callback to the UI manager's close.
 * Before the first open, the base close runs instead.
 */
using UnityEngine;
using System.Collections;

namespace UISystem
{
    public class uMsgBox_Ok_Sub : SubUIBase
    {
        [SerializeField] private UILabel labTitle_;
		[SerializeField] private UILabel labMsg_;
        [SerializeField] private UILabel labSubMsg_;

        private Value myValue_;

        public override eSubUI GetUIType()
        {
            return eSubUI.SU_MSGBOX_OK_SUB;
        }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value) _value;

			labTitle_.text  = myValue_.title_;
            labMsg_.text    = myValue_.msg_;
            labSubMsg_.text = myValue_.subMsg_;

            return base.OnOpen(_value);
        }

        public void OnClick_Ok()
        {
            OnBtnClose();
        }


        public override void OnBtnClose()
        {
            // Before OnOpen has run, myValue_ is null and there is no callback to pass.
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
            public string subMsg_;
            public string msg_;
            public DelegateDefault onCallBack_;

            /// <summary>
            /// Watch the argument order. This form takes the message and then the sub-message and
            /// leaves the title empty. The four-argument form takes the title, the message and then
            /// the sub-message.
            /// </summary>
            public Value(string _msg, string _subMsg, DelegateDefault _onCallBack = null)
            {
				onCallBack_ = _onCallBack;
				title_ = string.Empty;
                subMsg_= _subMsg;
                msg_ = _msg;
            }

			public Value(string _title, string _msg, string _subMsg, DelegateDefault _onCallBack = null)
			{
				onCallBack_ = _onCallBack;
				title_ = _title;
				msg_ = _msg;
				subMsg_= _subMsg;
			}
        }
    }
}
