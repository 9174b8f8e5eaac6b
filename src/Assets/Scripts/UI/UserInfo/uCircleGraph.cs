/*
 * Draws a stacked ring chart from three fractions. Each sprite is filled to the running total, and
 * an end marker is rotated to that edge. The fourth value only shows or hides a marker.
 */
using UnityEngine;
using MyData.Data;

namespace UISystem.UserInfo
{
    public class uCircleGraph : MonoBehaviour
    {
        [SerializeField]
        private UISprite yellow_;
        [SerializeField]
        private Transform yellowEnd_;
        [SerializeField]
        private UISprite gray_;
        [SerializeField]
        private Transform grayEnd_;
        [SerializeField]
        private UISprite orange_;
        [SerializeField]
        private Transform orangeEnd_;
        [SerializeField]
        private GameObject greenEnd_;

        /// <summary>
        /// 퍼센테이지만 넘겨주면 그대로 출력한다
        /// </summary>
        /// <param name="_yellow"></param>
        /// <param name="_gray"></param>
        /// <param name="_orange"></param>
        /// <param name="_green"></param>
        public void Set(float _yellow, float _gray, float _orange, float _green)
        {
            // Segments are cumulative. Yellow 0.2, gray 0.3 and orange 0.1 give fills of 0.2, 0.5
            // and 0.6, with end markers rotated to -72, -180 and -216 degrees.
            yellow_.fillAmount = _yellow;
            yellowEnd_.localEulerAngles = new Vector3(0, 0, -360f * _yellow);
            _gray += _yellow;
            gray_.fillAmount = _gray;
            grayEnd_.localEulerAngles = new Vector3(0, 0, -360f * _gray);
            _orange += _gray;
            orange_.fillAmount = _orange;
            orangeEnd_.localEulerAngles = new Vector3(0, 0, -360f * _orange);

            // Any nonzero green value, even a negative one, turns the marker on.
            if (_green == 0f)
            {
                greenEnd_.SetActive(false);
            }
            else
            {
                greenEnd_.SetActive(true);
            }
        }
    }
}
