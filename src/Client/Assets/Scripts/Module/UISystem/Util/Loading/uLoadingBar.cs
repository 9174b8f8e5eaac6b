using UnityEngine;

namespace UISystem
{
    public class uLoadingBar : MonoBehaviour
    {
        [SerializeField]
        private UISlider slider_;
        [SerializeField]
        private GameObject thumb_;
        [SerializeField]
        private UILabel loadingMsg_;
        [SerializeField]
        private UILabel loadingMsg_Count_; // 뒤에 붙는 로딩 다운로드 카운트 텍스트(필요 시만 초기화 후 사용)
        [SerializeField]
        private UISprite wifiIcon_; // 상태 아이콘
        [SerializeField]
        private UILabel percentMsg_;
        [SerializeField]
        private uLoadingDot dot_;
        [SerializeField]
        private Transform loadCar_; // 로딩바 움직이는 자동차
        [SerializeField]
        private UISprite lightning_; // 로딩바

        private string loadMsg_; // 보여지는 로딩 상태 메시지
        private eLoadingBarType type_;
        private int totalCount_;


        #region --현재 퍼센트 갱신 변수--
        private float m_GoalPercent = 0f;
        private float m_CurrPercent = 0f;
        private float m_UpdateTime = 0f;
        /// <summary>
        /// At most one step of 0.002 per 0.005 seconds of real time, and at most one per frame. At
        /// 60 fps that is about 0.12 per second, so going from 0 to 60% takes about 5 seconds.
        /// </summary>
        private float MAX_BAR_UPDATE_TIME = 0.005f;
        private float MAX_BAR_INCREASE_SIZE = 0.002f;
        #endregion

        public void Init(eLoadingBarType _type)
        {
            type_ = _type;

            switch (type_)
            {
                case eLoadingBarType.DOWNLOAD:
                    loadingMsg_.text = "DOWNLOAD"; // 테이블.
                    // The count reads (0/0) until SetTotalCount and SetLoadCount fill it in.
                    loadingMsg_Count_.text = string.Format("({0}/{1})", 0, 0); // 다운로드 로딩 * 패치받은 데이터 갯수 / 전체 프리팹 수.
                    SetPercent(0f);
                    break;
                default:
                    loadingMsg_.text = "LOADING"; // 테이블.
                    loadingMsg_Count_.text = string.Empty; // 다운로드 로딩 * 패치받은 데이터 갯수 / 전체 프리팹 수.
                    SetPercent(0f);
                    break;
            }

            SetObjectPos();

            #region --현재 퍼센트 갱신 변수--
            // Runs after SetPercent(0), so the bar climbs again from zero and the step timer
            // restarts.
            m_GoalPercent = m_CurrPercent = m_UpdateTime = 0f;
            #endregion
        }

        public void SetObjectPos()
        {
            // 다운로드일 경우에만 틀가 있음. 사이즈 재조정.
            switch (type_)
            {
                case eLoadingBarType.DOWNLOAD:
                    // 보여지는 텍스트 값에 따른 뒤에 붙는 카운트 텍스트의 위치값 조정.
                    if (Application.internetReachability.Equals(NetworkReachability.ReachableViaLocalAreaNetwork))
                    {
                        float xPos = loadingMsg_.transform.localPosition.x + loadingMsg_.localSize.x + 9;

                        // 인터넷 연결 상태 아이콘.
                        Vector3 pos = wifiIcon_.transform.localPosition;
                        pos.x = xPos;
                        wifiIcon_.cachedTransform.localPosition = pos;

                        // 인터넷 연결상태에 따른 표시.
                        wifiIcon_.cachedGameObject.SetActive(true);

                        // 아이콘에 따른 표시.
                        xPos = wifiIcon_.cachedTransform.localPosition.x + wifiIcon_.localSize.x + 9;

                        // 로그 표시.
                        pos = loadingMsg_Count_.cachedTransform.localPosition;
                        pos.x = xPos;
                        loadingMsg_Count_.cachedTransform.localPosition = pos;
                    }
                    else
                    {
                        wifiIcon_.gameObject.SetActive(false);

                        // 로그 표시.
                        float xPos = loadingMsg_.cachedTransform.localPosition.x + loadingMsg_.localSize.x + 9;

                        // 로그 표시.
                        Vector3 pos = loadingMsg_Count_.cachedTransform.localPosition;
                        pos.x = xPos;
                        loadingMsg_Count_.cachedTransform.localPosition = pos;
                    }

                    // 카운트 표시에 따른 도트 표시 조정.
                    float dotX = loadingMsg_Count_.cachedTransform.localPosition.x;
                    dotX += loadingMsg_Count_.localSize.x + 10; // 도트 표시의 위치 값 조정.

                    // 도트 표시.
                    Vector3 dotPos = dot_.transform.localPosition;
                    dotPos.x = dotX;
                    dot_.transform.localPosition = dotPos;
                    break;
                // LOAD hides the icon and the count. The dots follow the message with a gap of 15.
                case eLoadingBarType.LOAD:
                    // 다운로드 일시 숨김.Ex)로드 값에 로그 사용 가능.  
                    if (wifiIcon_)
                    {
                        wifiIcon_.cachedGameObject.SetActive(false);
                    }
                    if (loadingMsg_Count_)
                    {
                        loadingMsg_Count_.cachedGameObject.SetActive(false);
                    }

                    // 보여지는 텍스트 값에 따른 도트 표시 조정.
                    float mx = loadingMsg_.cachedTransform.localPosition.x;
                    mx += loadingMsg_.localSize.x + 15;

                    // 도트 표시.
                    Vector3 mpos = dot_.transform.localPosition;
                    mpos.x = mx;
                    dot_.transform.localPosition = mpos;
                    break;
            }
        }

        public void SetTotalCount(int _totalCount)
        {
            totalCount_ = _totalCount;
        }

        public void SetLoadingMsg(string _msg)
        {
            loadingMsg_.text = _msg;
            SetObjectPos();
        }

        public void SetLoadCount(int _count)
        {
            loadingMsg_Count_.text = string.Format("({0}/{1})", _count, totalCount_);
            SetObjectPos(); // 숫자가 바뀌면 4자리까지 늘어나기 때문에 화면 보고 다시 위치 조절을 해줄 필요가 있다.
        }

        public void SetPercent(float fPercent)
        {
            // Clamped to 0 to 1.
            if (fPercent > 1f) { fPercent = 1f; }
            else if (fPercent < 0f) { fPercent = 0f; }

            // At 1 the gradual climb is skipped: Update takes the goal directly, so the bar jumps
            // to 100%.
            if (fPercent.Equals(1f))
            {
                m_CurrPercent = m_GoalPercent;
            }

            m_GoalPercent = fPercent;
        }

        private void SetCurrPercent(float fPercent)
        {
            // Skips the redraw when nothing changed, except while the goal is 1.
            if (m_CurrPercent.Equals(fPercent) && !m_GoalPercent.Equals(1f))
            {
                return;
            }

            m_CurrPercent = fPercent;
            // "{0:0}" rounds to a whole percent: 0.456 shows as "46%".
            percentMsg_.text = string.Format("{0:0}%", fPercent * 100);
            slider_.value = fPercent;
            lightning_.fillAmount = fPercent;

            if (fPercent >= 1f)
            {
                thumb_.SetActive(false);
            }
            else
            {
                thumb_.SetActive(true);
            }

            if (loadCar_)
            {
                // The car sits 54 units left of the thumb, clamped to 0 to 1130.
                float xPos = thumb_.transform.localPosition.x - 54f;
                if (xPos < 0f) { xPos = 0f; }
                else if (xPos > 1130f) { xPos = 1130f; }
                loadCar_.localPosition = new Vector3(xPos, 0, 0);
            }
        }

        /// <summary>
        /// 현재 로딩 진행도를 수치가 아닌 실시간으로 갱신 될 수 있도록 바 제어
        /// 한번에 서버 로딩이 끝날 때 단계를 넘어가지 않도록 끊어진 단계 마다 작동하도록 바 조정.
        /// 한번에 0%에서 60% 로딩이면 0%에서 60%의 로딩바 진행 처리
        /// </summary>
        void Update()
        {
            float fTime = Time.realtimeSinceStartup;
            float fPercent = m_CurrPercent;
            // The first frame only records the time, so no step is taken.
            if (m_UpdateTime.Equals(0f))
            {
                m_UpdateTime = fTime;
            }
            if (m_GoalPercent.Equals(1f))
            {
                fPercent = m_GoalPercent;
            }
            if (fTime - m_UpdateTime >= MAX_BAR_UPDATE_TIME)
            {
                m_UpdateTime = fTime;
                // If the goal is below the current value, the bar drops straight to the goal.
                fPercent += MAX_BAR_INCREASE_SIZE;
                if (fPercent >= m_GoalPercent)
                {
                    fPercent = m_GoalPercent;
                }
            }
            SetCurrPercent(fPercent);
        }
    }
}
