/*
 * Trigger zone that reacts to cars entering and leaving it. It first filters the collider by tag
 * according to m_Target, then acts according to m_Type. An AI point hands the local player's
 * control to AI when a player-tagged car enters before the race has finished. A water point sets
 * CarController.IsInWater on entry and clears it on exit, and only this water effect is undone on
 * exit.
 */
#define NO_DEBUG

using Revolt3;
using Revolt3.Car;

/// <summary>
/// 모드 별로 전용 지점 
/// (해당 지점으로  오면 처리를 한다 )
/// 트리거로 처리
/// </summary>
public class ActionPoint : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// 지점 타입 
    /// </summary>
    private enum eACTION_TYPE { AI, WATER}

    /// <summary>
    /// 타겟 유형 
    /// </summary>
    private enum eTARGET_TYPE { ALL, PLAYER, AI}


    /// <summary>
    /// 포인트 타입
    /// </summary>
    [UnityEngine.SerializeField]
    private eACTION_TYPE m_Type;

    /// <summary>
    /// Passed unchanged to PlayerManager.ChangeLocalPlayerControllerToAI when an AI point fires.
    /// </summary>
    [UnityEngine.SerializeField]
    private bool m_OnAI;

    /// <summary>
    /// 대상
    /// </summary>
    [UnityEngine.SerializeField]
    private eTARGET_TYPE m_Target = eTARGET_TYPE.AI;

    private void OnTriggerEnter(UnityEngine.Collider _col)
    {
        if(_col == null)
        {
            return;
        }

        //타입을 체크
        switch (m_Target)
        {
            // ALL has no case in this switch, so with that target every collider passes the tag
            // filter.
            case eTARGET_TYPE.PLAYER:
                {
                    if(!_col.CompareTag(Constants.Tag.Player))
                    {
                        return;
                    }
                }
                break;
            case eTARGET_TYPE.AI:
                {
                    if(!_col.CompareTag(Constants.Tag.AICar))
                    {
                        return;
                    }
                }
                break;
        }

        //동작 
        switch (m_Type)
        {
            case eACTION_TYPE.AI:
                {
                    // The AI switch applies only to points targeting PLAYER; with ALL or AI as the
                    // target, an AI-type point does nothing.
                    if(!m_Target.Equals(eTARGET_TYPE.PLAYER))
                    {
                        break;
                    }

                    //레이스가 종료되지 않았으면 플레이어 컨트롤을 AI로 전환
                    if(!GameManager.Instance.RaceManager.IsRaceFinished())
                    {
                        PlayerManager.Instance.ChangeLocalPlayerControllerToAI(m_OnAI);
                    }
                }
                break;

            case eACTION_TYPE.WATER:
                {
                    // The CarController is looked up on the collider's own GameObject, not its
                    // parents, and colliders without one are ignored.
                    CarController carController = _col.GetComponent<CarController>();
                    if (carController != null)
                    {
                        carController.IsInWater = true;
                    }
                }
                break;
        }   
    }

    private void OnTriggerExit(UnityEngine.Collider _col)
    {
        //타입을 체크
        switch (m_Target)
        {
            case eTARGET_TYPE.PLAYER:
                {
                    if (!_col.CompareTag(Constants.Tag.Player))
                    {
                        return;
                    }
                }
                break;
            case eTARGET_TYPE.AI:
                {
                    if (!_col.CompareTag(Constants.Tag.AICar))
                    {
                        return;
                    }
                }
                break;
        }

        CarController carController;
        // Exit only undoes the water flag; an AI switch made on entry stays in effect after the
        // car leaves.
        switch (m_Type)
        {
            case eACTION_TYPE.WATER:
                {
                    carController = _col.GetComponent<CarController>();
                    if (carController != null)
                    {
                        carController.IsInWater = false;
                    }
                }
                break;
        }
    }
}
