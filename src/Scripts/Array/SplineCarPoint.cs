/*
 * Follows a target transform along the map path. It turns the target's position into a cursor rate
 * between 0 and 1 through MapManager and records how far that rate moved on each update. Init
 * attaches it to the map root and starts it at the start line's rate. UpdatePosition, called by
 * its owner, recomputes the rate only when the target's position has changed exactly, and it
 * returns whether it did.
 */
using UnityEngine;
public class SplineCarPoint : MonoBehaviour
{
    private const float CHECK_RATE_RANGE = 0.1f;
    [SerializeField]
    private Transform m_TrTarget;
    [SerializeField]
    private bool m_IsUpdate;

    [SerializeField]
    private float m_CursorRate;
    private float m_IncRate;

    private UnityEngine.Transform m_Tr;
    private UnityEngine.Vector3 m_TargetPos = Vector3.zero;

    public float IncRate { get { return m_IncRate; } }

    private void Awake()
    {
        m_Tr = transform;
    }

    public void Init(Transform trTarget)
    {
        m_Tr.parent = MapManager.Instance.GetMapRootTrans();

        m_TrTarget = trTarget;
        m_IsUpdate = true;
        m_TargetPos = Vector3.zero;
        m_CursorRate = MapManager.Instance.StartLineCursorRate;
        m_IncRate = 0f;
    }

    public void Release()
    {
        m_TrTarget = null;
        m_IsUpdate = false;
    }

    public bool UpdatePosition()
    {
        if (!m_IsUpdate || m_TrTarget == null)
        {
            return false;
        }

        Vector3 carPos = Vector3.zero;
        if (!m_TargetPos.Equals(m_TrTarget.position))
        {
            float fChaserPrev = m_CursorRate;
            carPos = m_TargetPos = m_TrTarget.position;

            // The search window is ±0.1 around the current rate, wrapped: a rate of 0.05 searches
            // from 0.95 to 0.15.
            float fPrev = Mathf.Repeat(m_CursorRate - CHECK_RATE_RANGE, 1f);
            float fNext = Mathf.Repeat(m_CursorRate + CHECK_RATE_RANGE, 1f);
            MapManager.Instance.PosToCursorRate(ref carPos, ref m_CursorRate, fPrev, fNext);

            float fInc = m_CursorRate - fChaserPrev;
            // A jump of more than half the path is taken as crossing the start line: moving from
            // 0.98 to 0.02 gives -0.96, which is corrected to 0.04.
            if (Mathf.Abs(fInc) > 0.5f)
            {
                if (fInc < 0f)
                {
                    fInc += 1f;
                }
                else
                {
                    fInc -= 1f;
                }
            }

            m_IncRate = fInc;
            return true;
        }
        return false;
    }

    //----------------------------------------


    private void OnDisable()
    {
        m_IsUpdate = false;
    }
}
