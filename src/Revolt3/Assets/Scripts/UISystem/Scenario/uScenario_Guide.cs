/////////////////////////////////////////////////////
/// Date           : 2014.04.08
/// Description    : 시나리오 - 초기 가이드
/////////////////////////////////////////////////////
using UnityEngine;
using System.Collections;
using Revolt3;

namespace UISystem
{
    /// <summary>
    /// Guide popup that shows an optional title and message over one talk line taken from scenario
    /// data.
    /// </summary>
    public class uScenario_Guide : SubUIBase
    {
        [SerializeField]    UILabel         labTitle_;
        [SerializeField]    UILabel         labName_;
        [SerializeField]    UILabel         labTalk_;
        [SerializeField]    UILabel         labMsg_;
        [SerializeField]    UIPanel         panelScrollTalk_;
        [SerializeField]    UIPanel         panelArrow_;

        public class Value : UIValueBase
        {
            public string title_;
            public string msg_;
            public int scenarioNum_;
            public DelegateDefault callback_;

            public Value(string _title, string _msg, int _scenarioNum, DelegateDefault _callback)
            {
                title_ = _title;
                msg_ = _msg;
                scenarioNum_ = _scenarioNum;
                callback_ = _callback;
            }

            /// <summary>
            /// This shorter form leaves the title and message null, so both labels are set to null
            /// when the popup opens.
            /// </summary>
            public Value(int _scenarioNum, DelegateDefault _callback)
            {
                title_ = null;
                msg_ = null;
                scenarioNum_ = _scenarioNum;
                callback_ = _callback;
            }
        }

        Value                       myValue_;
        MyData.Data.RV3_ScenarioTable   scenarioData_;

        public override eSubUI GetUIType() { return eSubUI.SU_SCENARIO_GUIDE; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            myValue_ = (Value)_value;
            // 깊이조정
            panelScrollTalk_.depth = GetComponentInParent<UIPanel>().depth + 1;
            // Stacks the panels above the parent panel: a parent depth of 10 gives the scroll talk
            // panel 11 and the arrow 12.
            panelArrow_.depth = panelScrollTalk_.depth + 1;

            labTitle_.text = myValue_.title_;
            labMsg_.text = myValue_.msg_;

            // Loads the scenario row for this scenario number, with 1 as the second argument, and
            // shows only that row's speaker and talk.
            scenarioData_ = MyData.Data.DataManager.GetRV3_ScenarioTable(myValue_.scenarioNum_, 1);
            labName_.text = scenarioData_.CharName.ToString();

            // When NickName is 1, the talk text is used as a format string with the user's
            // nickname as {0}. Any other value shows the text as stored, without formatting.
            if(scenarioData_.NickName == 1)
            {
                labTalk_.text = string.Format(scenarioData_.Talk, GameManager.Instance.UserData.Nickname);
            }
            else
            {
                labTalk_.text = scenarioData_.Talk;
            }
            return base.OnOpen(_value);
        }

        public void OnClick_Yes()
        {
            OnBtnClose();
        }

        public override void OnBtnClose()
        {
            // Closes this popup and passes the opening value's callback to CloseSubUI; OnClick_Yes
            // goes through here too.
            UIManager.Instance.CloseSubUI(myValue_.callback_, 1);
        }
    }
}
