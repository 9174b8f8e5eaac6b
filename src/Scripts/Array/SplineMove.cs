/*
 * Keeps two markers on the current MegaShape curve for one car. The chaser sits at the curve point
 * nearest the car. The cursor, this object's trans_, is pushed to stay a set distance ahead of the
 * chaser and faces further along the curve. Positions are rates from 0 to 1 of the curve's length
 * that wrap at the finish line, and a gap over 0.5 between two rates is read as a wrap. Init binds
 * the car and places both markers, and FixedUpdate then refreshes them each step and adds the
 * paired SplineCarPoint's progress to SumRate. CheckFlip reads the timers those steps renew and
 * either moves an AI car to another curve or re-places the markers.
 */
using Revolt3.Car;
using UnityEngine;
public class SplinePointByCursor : AITarget
{
    /// <summary>
    /// Records whether the chaser has been moving backward along the curve, as sampled by
    /// CheckBackMove.
    /// </summary>
    public struct SBACKMOVE_INFO
    {
        public float CheckRate;
        public float CheckTime;
        public float BeginTime;
        public bool IsBackMove;

        public void Init(float fRate = 0f, float fTime = 0f)
        {
            CheckRate = fRate;
            CheckTime = fTime;
            BeginTime = fTime;
            IsBackMove = false;
        }

        /// <summary>
        /// BeginTime moves only when IsBackMove turns from false to true, so it marks the start of
        /// the current backward run that CheckFlip measures against CHECK_TIME_FLIP.
        /// </summary>
        public void Set(float fRate, float fTime, bool isBack)
        {
            if (!IsBackMove && isBack)
            {
                BeginTime = fTime;
            }

            CheckRate = fRate;
            CheckTime = fTime;
            IsBackMove = isBack;
        }
    }

    public struct SBASE_INFO
    {
        public float MoveSpeed;         // 현재 이동속도
        public float MoveOffset;        // 이동속도에 대한 변화율 ( MoveSpeed / CurveLen )
        public float LookOffset;        // MeterOffset * 5.0f (1,2,3,4,5의 Lerp값)
        public float MeterOffset;       // SplineLength * 1.0f (미터당 커서값의 변화량 1 / m_CurveLen)
        public float CurveLen;          // MegaShape 에 들어가 있는 스플라인의 길이
        public float DistanceRateCursorByChaser;
        /// <summary>
        /// These are defaults until InitSplineInfo reads the curve length, and SetMoveSpeed skips
        /// its work while CurveLen is still 0.
        /// </summary>
        public void Init()
        {
            MoveSpeed = 1f;
            MoveOffset = 0.001f;
            LookOffset = 0.01f;
            MeterOffset = 0f;
            CurveLen = 0f;
            DistanceRateCursorByChaser = 0f;
        }
    }

    //---------------------------------------------------

    /// <summary>
    /// 최대 뒤로 가는 판단 시간
    /// 0.1초 이전이면 뒤로가는 판단이 가능하고 이후엔 리셋한다.
    /// 0.1초가 지났는데, 뒤로 가고 있으면 AI가 끼여 있다고 판단하여 리셋한다.
    /// </summary>
    private const float MAX_CHECKTIME_BACKMOVE = 0.1f;

    /// <summary>
    /// 차추격자와 차 거리 
    /// (이 거리생길 때마다 고속회전 하여 주행라인에 맞춘다.)
    /// </summary>
    private const float MAX_DIST_CURSOR_BY_CHASER = 35f;

    /// <summary>
    /// 스플라인 기준으로 커서와 차추격자 커서의 차이가
    ///  이 이상이면 끝라인을 넘어간것이다 
    /// </summary>
    private const float CHECK_PASS_FINISH_LINE_RATE = 0.5f;

    /// <summary>
    /// 커서 근접 검색 범위 비율(0.0~1.0)
    /// </summary>
    private const float CHECK_RATE_RANGE = 0.1f;

    /// <summary>
    /// 커서의 체크 시간( 정지 상태가 0.5초 지속되면 리셋한다.)
    /// </summary>
    private const float CHECK_TIME_CURSOR_POSITION = 0.5f;

    /// <summary>
    /// 차의 체크 시간(정지 상태가 1초 지속되면 리셋한다.)
    /// </summary>
    private const float CHECK_TIME_STAY_POSITION = 1f;

    /// <summary>
    /// 뒤집어짐의 체크 시간 
    /// (뒤로 가는 상태가 1초 지속되면 리셋)
    /// </summary>
    private const float CHECK_TIME_FLIP = 1f;

    /// <summary>
    /// 차선변경
    /// </summary>
    private const float CHECK_TIME_CHANGE_LINE = 3f;

    /// <summary>
    /// 스플라인 커널 갯수
    /// </summary>
    private const int ITERATIN_VALUE = 5;


    /// <summary>
    /// Curve set taken from MapManager.GetCurPath in Init; every curve lookup goes through it
    /// together with m_CurveID.
    /// </summary>
    [SerializeField]
    private MegaShape m_SplineBase;
    private UnityEngine.Transform m_trSplineBase;

    /// <summary>
    /// Optional; when assigned, it is moved to every new chaser position.
    /// </summary>
    [SerializeField]
    private UnityEngine.Transform m_trSplineChaser;
    [SerializeField]
    private UnityEngine.Transform m_trCar;
    private UnityEngine.Rigidbody m_CarRigid;
    /// <summary>
    /// Pooled helper from ResourceManager that measures this car's overall progress for SumRate; it
    /// is handed back in Release.
    /// </summary>
    private SplineCarPoint m_SplineCar;
    private CarController m_CarController;

    [SerializeField]
    private int m_CurveID;

    public SBACKMOVE_INFO m_BackMoveInfo = new SplinePointByCursor.SBACKMOVE_INFO();
    public SBASE_INFO m_BaseInfo = new SBASE_INFO();

    [SerializeField]
    private UnityEngine.Vector3 m_Tangent = UnityEngine.Vector3.zero;
    private UnityEngine.Vector3 m_SplineChaserPos = UnityEngine.Vector3.zero;
    /// <summary>
    /// Position last recorded by CheckStayPos; Vector3.zero means nothing has been recorded yet.
    /// </summary>
    private UnityEngine.Vector3 m_CarPrevPos = UnityEngine.Vector3.zero;

    /// <summary>
    /// Set only at the end of Init and cleared on disable; FixedUpdate does nothing while it is
    /// false.
    /// </summary>
    private bool m_IsUpdate = false;

    /// <summary>
    /// 차 추격자의 이전 값
    /// </summary>
    [SerializeField]
    private float m_LastChaserRate;           // 마지막으로 체크한 유효값
    /// <summary>
    /// Time the cursor last had to be pushed forward or was re-placed; CheckFlip treats a long gap
    /// as the car making no headway.
    /// </summary>
    private float m_CursorCheckTime;

    /// <summary>
    /// 변경된 커브 영역의 체크 시간
    /// </summary>
    private float m_ChangeLineCheckTime;

    [SerializeField]
    private float m_CursorRate;               // 커서의 Spline Rate
    [SerializeField]
    private float m_ChaserCursorRate;         // 차 추격자의 Spline Rate
    private float m_ChaserCursorPrevRate;     // 차 추격자의 이전 Spline Rate
    [SerializeField]
    private float m_SumRate;                  // CurveID와 무관하게 전체적인 진행 Rate값만 누적한다.

    /// <summary>
    /// The knot index and m_Tangent are filled in by FindNearestPoint on each chaser search.
    /// </summary>
    [SerializeField]
    private int m_KnotID;

    /// <summary>
    /// 차의 갱신 시간
    /// </summary>
    private float m_CarUpdatePosTime;

    public int GetCurveIndex { get { return m_CurveID; } }
    public float CursorRate { get { return m_CursorRate; } }
    public float SumRate { get { return m_SumRate; } }
    public UnityEngine.Vector3 CarSplinePos { get { return m_SplineChaserPos; } }


    //---------------------------------------------------
    private void OnDisable()
    {
        m_IsUpdate = false;
    }

    private void FixedUpdate()
    {
        if (!m_IsUpdate)
        {
            return;
        }

        if (m_CarRigid == null)
        {
            return;
        }

        // Before the race starts both timers are pinned to the current time, so CheckFlip's waits
        // only begin counting from the start.
        if(!Revolt3.GameManager.Instance.RaceManager.IsRaceStart())
        {
            m_CursorCheckTime = UnityEngine.Time.time;
            m_CarUpdatePosTime = UnityEngine.Time.time;
        }

        // 차량 이동속도에 따른 Spline 이동율 변화 
        SetMoveSpeed(m_CarRigid.velocity.magnitude);

        // While the car is in water none of these steps run, so the chaser, cursor and SumRate
        // freeze and their timers are not renewed. The order matters because the cursor and
        // back-move checks compare against the chaser rate just found.
        if(m_CarController != null && !m_CarController.IsInWater)
        {
            // 차량위치에서 MegaShape에 대한 가장 가까운 비율(0.0~1.0) 찾기
            CalcNearestSplinePos();

            //커브 체크후 커서 이동속도 보정
            SetCursorMove();
            
            // 뒤로 가는 상황
            CheckBackMove();

            //차 위치 체크
            CheckStayPos();

            if (m_SplineCar != null && m_SplineCar.UpdatePosition())
            {
                // IncRate is already wrap-corrected by SplineCarPoint, so SumRate passes 1 after a
                // full lap and drops when the car goes backward.
                m_SumRate += m_SplineCar.IncRate;
            }
        }
    }

    /// <summary>
    /// Does nothing unless MapManager has a current path. Rates and timers are reset, curve lengths
    /// are read and the cursor starts at the start line. The first chaser search then runs around
    /// rate 0 (window 0.9 to 0.1), and the chaser is pulled back to the cursor if it lands ahead of
    /// it.
    /// </summary>
    public void Init(int iCurveID, UnityEngine.Transform trCar, CarController cCarController)
    {
        if(MapManager.Instance.GetCurPath() == null)
        {
            return;
        }

        m_CurveID = iCurveID;
        m_trCar = trCar;
        m_CarController = cCarController;

        trans_.parent = MapManager.Instance.GetMapRootTrans();

        m_CarRigid = m_trCar.GetComponent<UnityEngine.Rigidbody>();
        this.name = Values.MakeString("Spline_", trCar.name);

        m_SplineBase = MapManager.Instance.GetCurPath();
        m_trSplineBase = m_SplineBase.transform;

        m_SumRate = 0f;
        m_CursorRate = 0f;
        m_LastChaserRate = 0f;
        m_ChaserCursorRate = 0f;
        m_ChaserCursorPrevRate = 0f;
        m_CursorCheckTime = 0f;
        m_CarUpdatePosTime = 0f;

        m_CarPrevPos = UnityEngine.Vector3.zero;

        m_SplineChaserPos = UnityEngine.Vector3.zero;

        m_BaseInfo.Init();

        //CurveLen, MoveOffset, LookOffset, MeterOffset
        InitSplineInfo(iCurveID);

        m_CursorRate = MapManager.Instance.StartLineCursorRate;

        //스플라인 용 차량 
        CalcNearestSplinePos();
        SetCursorPos();

        // A SplineCarPoint kept from an earlier Init is reused; otherwise one is taken from
        // ResourceManager.
        if(m_SplineCar == null)
        {
            m_SplineCar = ResourceManager.Instance.GetSplineCarPoint();
        }

        m_SplineCar.enabled = true;
        m_SplineCar.Init(m_trCar);

        // With CheckTime 0, once more than 0.1 s of game time has passed, the first CheckBackMove
        // restarts this record rather than judging a direction.
        m_BackMoveInfo.Init(m_ChaserCursorRate, 0f);
        m_IsUpdate = true;
    }

    /// <summary>
    /// Converts metre-based values into rates for this curve. With CurveLen 700, MeterOffset is
    /// 1/700, LookOffset is 5/700, the cursor gap is 35/700 = 0.05 and MoveOffset is MoveSpeed/700
    /// per second.
    /// </summary>
    private void InitSplineInfo(int iCurveID)
    {
        if (m_SplineBase == null)
        {
            return;
        }

        m_BaseInfo.CurveLen = m_SplineBase.GetCurveLength(iCurveID);
        m_BaseInfo.MoveOffset = m_BaseInfo.MoveSpeed / m_BaseInfo.CurveLen;
        m_BaseInfo.MeterOffset = 1f / m_BaseInfo.CurveLen;

        m_BaseInfo.LookOffset = m_BaseInfo.MeterOffset * ITERATIN_VALUE;

        m_BaseInfo.DistanceRateCursorByChaser = MAX_DIST_CURSOR_BY_CHASER / m_BaseInfo.CurveLen;
    }

    /// <summary>
    /// Hands the SplineCarPoint back to ResourceManager; with m_CarRigid cleared, FixedUpdate stops
    /// until Init runs again.
    /// </summary>
    public void Release()
    {
        m_trCar = null;
        m_CarRigid = null;

        m_SplineBase = null;
        m_trSplineBase = null;

        if(m_SplineCar != null)
        {
            ResourceManager.Instance.ReleaseSplineCarPoint(m_SplineCar);
            m_SplineCar = null;
        }
    }

    private void SetMoveSpeed(float fMoveSpeed)
    {
        if (m_BaseInfo.CurveLen.Equals(0f))
        {
            return;
        }

        m_BaseInfo.MoveSpeed = fMoveSpeed;

        //차가 정지 했으면 리셋에 사용할 스플라인 커서의 이동을 위해
        //일정 이하는 10.0f를 대입
        if (m_BaseInfo.MoveSpeed < 10f)
        {
            m_BaseInfo.MoveSpeed = 10f;
        }

        // Example: at speed 4 on a 500-unit curve the speed is raised to 10, giving a MoveOffset
        // of 0.02 rate per second.
        m_BaseInfo.MoveOffset = m_BaseInfo.MoveSpeed / m_BaseInfo.CurveLen;
    }

    private UnityEngine.Vector3 CalcNearestSplinePos()
    {
        //이전 스플라인 좌표 기억 
        m_ChaserCursorPrevRate = m_ChaserCursorRate;

        //현재 도로의 커서 + - 구간에 대한 좌표를 찾는다 
        //구간에 대한 커서를 찾는게 아니라서..
        float fNearestRange = 0.1f;
        float fPrev = UnityEngine.Mathf.Repeat(m_ChaserCursorRate - fNearestRange, 1f);
        float fNext = UnityEngine.Mathf.Repeat(m_ChaserCursorRate + fNearestRange, 1f);

        // The search covers only ±0.1 around the previous chaser rate and writes the new rate,
        // knot and tangent back through the refs.
        UnityEngine.Vector3 chaserPos = m_SplineBase.FindNearestPoint(m_CurveID, m_trCar.position, ITERATIN_VALUE, ref m_KnotID, ref m_Tangent, ref m_ChaserCursorRate, fPrev, fNext);

        CheckInterpolationChaserCursor(chaserPos);

        // Only a rate whose curve point can be reached from the car without a wall in between is
        // kept as m_LastChaserRate, the fallback used by SetFlip and CheckFlip.
        if (IsValidSplineRate(m_ChaserCursorRate))
        {
            m_LastChaserRate = m_ChaserCursorRate;
        }
        return chaserPos;
    }

    /// <summary>
    /// 커서와 차추격자 보간 처리 위치 
    /// </summary>
    /// <param name="vPos">차량 월드 좌표</param>
    private void CheckInterpolationChaserCursor(UnityEngine.Vector3 vPos)
    {
        // The chaser may not sit ahead of the cursor. It is ahead when it is greater without a
        // wrap, or smaller with one: cursor 0.97 and chaser 0.02 means the chaser crossed the
        // finish line first, while cursor 0.02 and chaser 0.97 means the cursor did. A chaser that
        // is ahead takes the cursor's rate, and its position is recomputed from the curve.
        bool isPass = IsPassFinishLine(m_ChaserCursorRate, m_CursorRate);

        bool interpolate = false;
        if (m_CursorRate < m_ChaserCursorRate)
        {
            if (!isPass)
            {
                interpolate = true;
            }
        }
        else if (isPass)
        {
            interpolate = true;
        }

        if (interpolate)
        {
            m_ChaserCursorPrevRate = m_ChaserCursorRate = m_CursorRate;
            vPos = m_SplineBase.InterpCurve3D(m_CurveID, m_ChaserCursorRate, true);
            // InterpCurve3D returns a point local to the shape, hence the conversion to world
            // space.
            vPos = m_trSplineBase.TransformPoint(vPos);
        }

        SetChaserCursorPos(vPos);
    }

    private void SetCursorMove()
    {
        // This is the gap from chaser to cursor, corrected over the finish line: cursor 0.01 and
        // chaser 0.98 give -0.97, which becomes 0.03.
        float fValue = m_CursorRate - m_ChaserCursorRate;
        bool isPass = IsPassFinishLine(m_CursorRate, m_ChaserCursorRate);
        if (fValue < 0f && isPass)
        {
            //음수
            fValue += 1f;
        }

        float fOffset = 0f;
        // When the gap is below the 35-unit rate, the cursor is stepped forward at three times the
        // per-step speed until the gap is restored. Example: MoveOffset 0.02 and deltaTime 0.02
        // give steps of 0.0012, so raising a gap of 0.04 to 0.05 takes 9 steps.
        if (fValue < m_BaseInfo.DistanceRateCursorByChaser)
        {
            /*
                커서가 차추격자에 비해 조건값 작으면 속도 증가
                차량 이동 페이스 맞추기 위해
            */
            while (fValue < m_BaseInfo.DistanceRateCursorByChaser)
            {
                fOffset = m_BaseInfo.MoveOffset * UnityEngine.Time.deltaTime * 3f;

                m_CursorRate = UnityEngine.Mathf.Repeat(m_CursorRate + fOffset, 1f);

                isPass = IsPassFinishLine(m_CursorRate, m_ChaserCursorRate);
                fValue = m_CursorRate - m_ChaserCursorRate;
                if (fValue < 0f && isPass)
                {
                    //음수면
                    fValue += 1f;
                }
            }
            // The cursor timer is renewed only when the car has closed in on the cursor, so it
            // goes stale when the car stops making headway.
            SetCursorPos();

            //시간 갱신
            m_CursorCheckTime = UnityEngine.Time.time;
        }
    }

    /// <summary>
    /// Returns false when Values.ColliderWall reports a hit on the line from the car to the curve
    /// point at fRate; it returns true when there is no hit or either transform is missing.
    /// </summary>
    private bool IsValidSplineRate(float fRate)
    {
        bool result = true;
        if (m_trSplineBase != null && m_trCar != null)
        {
            //로컬 스플라인 좌표를 월드로 변경 후 비교한다.
            UnityEngine.Vector3 vSpline, vCar, vDir, vHit;
            vSpline = m_trSplineBase.TransformPoint(m_SplineBase.InterpCurve3D(m_CurveID, fRate, true));
            vCar = m_trCar.position;
            float fDist = Values.Distance(vSpline, vCar);
            vDir = vSpline - vCar;

            if (Values.ColliderWall(vCar, vDir, fDist, out vHit))
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// Within 0.1 s of the last sample, the chaser counts as moving back when the stored rate is
    /// larger without a wrap, or smaller with one. For example, stored 0.02 and now 0.97 means it
    /// slipped back over the finish line, and equal rates count as not moving back.
    /// </summary>
    private void CheckBackMove()
    {
        if (UnityEngine.Time.time - m_BackMoveInfo.CheckTime <= MAX_CHECKTIME_BACKMOVE)
        {
            float fValue = m_BackMoveInfo.CheckRate - m_ChaserCursorRate;
            bool isPass = IsPassFinishLine(m_BackMoveInfo.CheckRate, m_ChaserCursorRate);

            //뒤로 가는지 체크
            bool isBack = false;
            if (fValue > 0)
            {
                //값이 양수 면서 근접하지 않고 있다.
                //또는 커서보다 음수일 때 + 0.5 이상은 미달되고 있거나
                if (!isPass)
                {
                    isBack = true;
                }
            }
            else if (fValue < 0)
            {
                if (isPass)
                {
                    isBack = true;
                }
            }

            //현재 커서 추격값 저장
            m_BackMoveInfo.Set(m_ChaserCursorRate, UnityEngine.Time.time, isBack);
        }
        else
        {
            // A longer gap, such as after time spent in water, discards the old sample and clears
            // the flag instead of comparing across it.
            m_BackMoveInfo.Init(m_ChaserCursorRate, UnityEngine.Time.time);
        }
    }

    private void CheckStayPos()
    {
        bool isStay = false;
        if (m_CarPrevPos.Equals(Vector3.zero))
        {
            isStay = true;
        }

        // The stay timer is renewed on the first call and whenever the truncated x or z of the car
        // changes, so moving from 3.9 to 4.1 counts but 3.1 to 3.9 does not. Height is ignored.
        if ((int)m_CarPrevPos.x != (int)m_trCar.position.x ||
            (int)m_CarPrevPos.z != (int)m_trCar.position.z)
        {
            isStay = true;
        }

        if (isStay)
        {
            m_CarUpdatePosTime = UnityEngine.Time.time;
            m_CarPrevPos = m_trCar.position;
        }
    }

    //----------------------------------------

    /// <summary>
    /// 뒤로 가는상태이면 True
    /// </summary>
    public bool IsBackMoving()
    {
        return m_BackMoveInfo.IsBackMove;
    }

    /// <summary>
    /// 커서의 지나간 라운드를 체킹한다.
    /// </summary>
    private bool IsPassFinishLine(float fVal1, float fVal2)
    {
        // Rates more than half the curve apart are read as lying on opposite sides of the wrap:
        // 0.95 and 0.05 give true, while 0.4 and 0.6 give false.
        if (Mathf.Abs(fVal1 - fVal2) > CHECK_PASS_FINISH_LINE_RATE)
        {
            return true;
        }
        return false;
    }

    //---------------------------------------
    //---------------------------------------
    //---------------------------------------
    private void SetCursorPos()
    {
        UnityEngine.Vector3 vSplinePos = Vector3.zero;

        //커서의 커브 메시 위치 
        vSplinePos = m_SplineBase.InterpCurve3D(m_CurveID, m_CursorRate, true);
        trans_.position = m_trSplineBase.TransformPoint(vSplinePos);

        //뒤를 돌아보는 현상을 아예 발생하지 않도록
        vSplinePos = m_SplineBase.InterpCurve3D(m_CurveID, Mathf.Repeat(m_CursorRate + m_BaseInfo.MeterOffset * ITERATIN_VALUE * 6, 1f), true);
        // The look target lies MeterOffset × 5 × 6 ahead, that is 30 units along the curve,
        // wrapped past the finish line.
        vSplinePos = m_trSplineBase.TransformPoint(vSplinePos);
        trans_.LookAt(vSplinePos);
    }

    private void SetChaserCursorPos(UnityEngine.Vector3 vPos)
    {
        m_SplineChaserPos = vPos;
        if (m_trSplineChaser != null)
        {
            //커서의 커브 메시 위치 
            m_trSplineChaser.position = vPos;
        }
    }


    /// <summary>
    /// 커서 방향 조정
    /// </summary>
    public void SetFlip()
    {
        // Re-places the chaser at m_LastChaserRate on the same curve without shifting the cursor,
        // and renews both timers so CheckFlip does not fire again at once.
        int iCurveID = m_CurveID;
        float fRate = m_LastChaserRate;
        UnityEngine.Vector3 vChaserPos = Vector3.zero;

        // 차반장을 갱신하는 상황이 아니라 현재 커서 방향을 재조정하는 것이다.
        vChaserPos = m_trSplineBase.TransformPoint(m_SplineBase.InterpCurve3D(iCurveID, fRate, true));
        SetCurve(iCurveID, vChaserPos, fRate, false);

        m_CursorCheckTime = UnityEngine.Time.time;
        m_CarUpdatePosTime = UnityEngine.Time.time;
    }

    /// <summary>
    /// 커서 방향 조정
    /// </summary>
    private void SetChangeCurve(int iCurveID, UnityEngine.Vector3 vChaserPos, float fRate)
    {
        // Only the cursor timer is renewed here; the stay timer keeps running.
        SetCurve(iCurveID, vChaserPos, fRate, true);

        m_CursorCheckTime = UnityEngine.Time.time;
    }


    public void SetChangeCurve(int iCurveID)
    {
        // Does nothing without a shape or car, or when asked for the current curve; otherwise it
        // searches the whole new curve, from 0 to 1, for the point nearest the car.
        if (m_SplineBase == null || m_trCar == null || m_CurveID.Equals(iCurveID))
        {
            return;
        }

        int iKnotID = 0;
        UnityEngine.Vector3 vTangent = Vector3.zero;
        float fRate = 0f;
        UnityEngine.Vector3 vChaserPos = m_SplineBase.FindNearestPoint(iCurveID, m_trCar.position, ITERATIN_VALUE, ref iKnotID, ref vTangent, ref fRate, 0f, 1f);

        SetChangeCurve(iCurveID, vChaserPos, fRate);
    }

    private void SetCurve(int iCurveID, UnityEngine.Vector3 vChaserPos, float fRate, bool IsInterpolation)
    {
        m_CurveID = iCurveID;

        //체크 정보 갱신
        float fRateOffset = 0f;
        // With interpolation, the cursor and the last valid rate move by the same offset as the
        // chaser, which keeps the gap between them. Example: a chaser moving from 0.90 to a new
        // rate of 0.05 gives -0.85, corrected over the wrap to 0.15, so a cursor at 0.93 moves to
        // 0.08.
        if (IsInterpolation)
        {
            fRateOffset = fRate - m_ChaserCursorRate;

            if (IsPassFinishLine(fRate, m_ChaserCursorRate))
            {
                if (fRateOffset > 0f)
                {
                    fRateOffset -= 1f;
                }
                else if (fRateOffset < 0f)
                {
                    fRateOffset += 1f;
                }
            }

            m_CursorRate = Mathf.Repeat(m_CursorRate + fRateOffset, 1f);
            m_LastChaserRate = Mathf.Repeat(m_LastChaserRate + fRateOffset, 1f);
        }

        m_ChaserCursorRate = m_ChaserCursorPrevRate = Mathf.Repeat(fRate, 1f);
        // Curve-dependent rates are recomputed for the new curve's length, and the back-move
        // record restarts unflagged at the new rate.
        InitSplineInfo(iCurveID);

        SetChaserCursorPos(vChaserPos);
        SetCursorPos();
        m_BackMoveInfo.Set(fRate, UnityEngine.Time.time, false);
    }

    public bool CheckFlip()
    {
        if(!Revolt3.GameManager.Instance.RaceManager.IsRaceStart())
        {
            return false;
        }

        // Nothing resets before the race starts. AI cars: once the cursor has been idle for 0.5 s,
        // the nearest curve around the last valid rate is tried first, at most every 3 s, and then
        // a backward run of 1 s resets. Separately, an AI car that has not crossed a unit grid
        // line for 1 s resets. Other control types reset after a backward run of 1 s or an idle
        // cursor of 1.5 s.
        switch (m_CarController.ControlType)
        {
            case Revolt3.Car.CarInfo.Control.AI:
                {
                    if (UnityEngine.Time.time - m_CursorCheckTime >= CHECK_TIME_CURSOR_POSITION)
                    {
                        // 차선 변경 후 3초 이상 경과했는가?
                        if (UnityEngine.Time.time - m_ChangeLineCheckTime >= CHECK_TIME_CHANGE_LINE)
                        {
                            int iCurveByChaser = 0;
                            Vector3 vChaserPos = Vector3.zero;
                            float fRateByChaser = 0f;

                            float fPrev = Mathf.Repeat(m_LastChaserRate - CHECK_RATE_RANGE, 1f);
                            float fNext = Mathf.Repeat(m_LastChaserRate + CHECK_RATE_RANGE, 1f);
                            MapManager.Instance.FindNearestCurve(m_trCar.position, m_CarController.ControlType, ref iCurveByChaser, ref vChaserPos, ref fRateByChaser, null, fPrev, fNext);
                            if (!m_CurveID.Equals(iCurveByChaser))
                            {
                                SetChangeCurve(iCurveByChaser, vChaserPos, fRateByChaser);

                                // m_ChangeLineCheckTime is set only here, so the 3 s wait counts
                                // from this method's last curve switch; a switch returns false and
                                // does not count as a reset.
                                m_ChangeLineCheckTime = UnityEngine.Time.time;
                                return false;
                            }
                        }

                        if (m_BackMoveInfo.IsBackMove)
                        {
                            if (UnityEngine.Time.time - m_BackMoveInfo.BeginTime >= CHECK_TIME_FLIP)
                            {
                                // 리셋 해준다.
                                SetFlip();
                                return true;
                            }
                        }
                    }

                    // 이동 상태 체크 시간이 일정 시간 동안 갱신되지 않으면 강제 리셋
                    if (UnityEngine.Time.time - m_CarUpdatePosTime >= CHECK_TIME_STAY_POSITION)
                    {
                        SetFlip();
                        return true;
                    }
                }
                break;
            case Revolt3.Car.CarInfo.Control.Player:
            default:
                {
                    if (m_BackMoveInfo.IsBackMove)
                    {
                        if (UnityEngine.Time.time - m_BackMoveInfo.BeginTime >= CHECK_TIME_FLIP)
                        {
                            SetFlip();
                            return true;
                        }
                    }

                    //커서 체크 타임이 일정시간 변경되지 않을 경우
                    if (UnityEngine.Time.time - m_CursorCheckTime >= CHECK_TIME_CURSOR_POSITION * 3f)
                    {
                        SetFlip();
                        return true;
                    }
                }
                break;

        }
        return false;
    }
}
