using UnityEngine;
using Revolt3;
using Revolt3.Car;
using MyData.Data;


namespace UISystem.Lobby
{
    public class uCarInfo : MonoBehaviour
    {
        [SerializeField]
        private UILabel labName_;
        [SerializeField]
        private UILabel labScoreNow_;
        [SerializeField]
        private UILabel labScoreTotal_;
        [SerializeField]
        private UISprite iconClass_;
        [SerializeField]
        private uSetBodyType bodyType_;
        [SerializeField]
        private uCarStateItem[] items_;


        void Awake()
        {
        }

        void Start()
        {
            Init();
        }


        /// <summary>
        /// 차량 탑승했을 때 차량 정보 창의 차량 데이터 초기화.
        /// </summary>
        public void Init()
        {
            // Does nothing until the main car view and its car exist, so Start can leave the panel
            // unset. Init has to be called again once the car is ready.
            if (Revolt3.UI.UIMainCar.Ins == null) { return; }
            if (Revolt3.UI.UIMainCar.Ins.MyCar == null) { return; }

            CarTableData carTableData = GameManager.Instance.UserData.SelectedCarTableData;
            Set(carTableData);
        }

        
        /// <summary>
        /// 전달된 데이터의 차 정보로 초기화
        /// </summary>
        /// <param name="_tableData">차량 테이블 정보.</param>
        public void Set(CarTableData _tableData)
        {
            // 그래프
            bodyType_.Init(_tableData.BodyTable.BodyType);

            // 차량 클래스 아이콘.
            iconClass_.spriteName = Constants.GetCarClassIcon(_tableData);

            // 차량 이름.
            string name_ = GameManager.GetString(_tableData.BodyTable.CarBodyName);
            labName_.text = name_;
            labName_.MakePixelPerfect(); // 100% 해상도일 때 폰트사이즈 오버되는 문제 픽셀단위 조정

            // 강화 최대 수치 달성했을때.
            UIState state = _tableData.MajorStatWithReinforce;
            // State includes reinforcement. Every stat item is drawn as current against this
            // maximum.
            UIState stateMax = _tableData.GetMaxStat();

            for (int i = 0; i < items_.Length; ++i) {
                items_[i].Set(state, stateMax);
            }

            // Both scores are floored, not rounded: 1234.9 shows as 1234.
            labScoreNow_.text = Mathf.FloorToInt(state.TotalScore).ToString(); // 차량 전투력
            labScoreTotal_.text = Mathf.FloorToInt(stateMax.TotalScore).ToString();
        }
    }
}
