using UnityEngine;


namespace UISystem.Lobby
{
    public class uChallenge : MonoBehaviour
    {
        [SerializeField]
        private UILabel labTimeHour_;
        [SerializeField]
        private UILabel labTimeMin_;
        [SerializeField]
        private UILabel labTimeSec_;
        [SerializeField]
        private uIconNumberBox iconCount_;
        [SerializeField]
        private TweenAlpha twnEffect_;


        /// <summary>
        /// 챌린지 타이머 갱신
        /// </summary>
        public void SetTimer(int _hour, int _min, int _sec)
        {
            // Values are shown without padding, so 5 minutes shows as "5", not "05".
            labTimeHour_.text = _hour.ToString();
            labTimeMin_.text = _min.ToString();
            labTimeSec_.text = _sec.ToString();
        }


        /// <summary>
        /// 챌린지 카운트 갱신
        /// 완료 카운트가 있으면 새로운 미션 완료에 대한 깜빡임 효과 호출
        /// </summary>
        public void SetCount(int _count)
        {
            iconCount_.Set(_count);

            // 처리해야 할 카운트가 없으면 효과 닫기
            if (_count < 1) {
                // A count of zero or less hides the blink effect.
                twnEffect_.gameObject.SetActive(false);
            }
            // 처리해야 할 카운트가 한개나 있으면.
            else {
                twnEffect_.gameObject.SetActive(true);

                // 이펙트가 이전에 끝난 상태이기 때문에 처음부터 재생해줄 필요가 있다.
                twnEffect_.ResetToBeginning();
                twnEffect_.PlayForward();
            }
        }


        public void OnClickChallenge()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_POPUP_DAILYMISSION, null);
        }
    }
}
