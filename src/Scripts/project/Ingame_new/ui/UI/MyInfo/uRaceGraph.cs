/*
 * Drives a message label and an optional progress bar. One Set overload shows a message with a
 * slider value and a percentage; the other shows only the message and hides the bar and its label.
 * Each widget is touched only when it is assigned.
 */
using UnityEngine;
using MyData.Data;
using static Revolt3.User.Data;
using STR = Revolt3.Constants.STR;

namespace UISystem.MyInfo
{
    /// <summary>
    /// 레이스 그래프
    /// </summary>
    public class uRaceGraph : MonoBehaviour
    {
        [SerializeField]
        private UILabel labMsg_;
        [SerializeField]
        private UILabel labMsgSlider_;
        [SerializeField]
        private UISlider slider_;

        /// <summary>
        /// 설정
        /// </summary>
        /// <param name="_msg"></param>
        /// <param name="_sliderValue"></param>
        public void Set(string _msg, float _sliderValue)
        {
            if(labMsg_ != null)
            {
                labMsg_.text = _msg;
            }
            if(slider_ != null)
            {
                slider_.value = _sliderValue;
            }
            if (labMsgSlider_ != null)
            {
                // The value is treated as a fraction: 0.456 becomes 45.6 and formats as "46".
                labMsgSlider_.text = string.Format(STR.Completed, (_sliderValue * 100).ToString("0"));
            }
        }

        /// <summary>
        /// 텍스트만 설정
        /// </summary>
        /// <param name="_msg"></param>
        public void Set(string _msg)
        {
            if (labMsg_ != null)
            {
                labMsg_.text = _msg;
            }
            if (slider_ != null)
            {
                // The two-argument overload never reactivates these objects, so once hidden they
                // stay hidden for this instance.
                slider_.gameObject.SetActive(false);
            }
            if (labMsgSlider_ != null)
            {
                labMsgSlider_.gameObject.SetActive(false);
            }
        }
    }
}
