/*
 * Trigger that, when a player or AI car leaves it, may give the car's CarController a jump with
 * m_Power and m_Angle; entering does nothing beyond the tag check.
 */
using UnityEngine;
using Revolt3;
using Revolt3.Car;

public class JumpPoint : MonoBehaviour
{
    [SerializeField]
    private float m_Rate = 100f;

    [SerializeField]
    private float m_Power = 30f;

    [SerializeField]
    [RangeAttribute(0f, 90f)]
    private float m_Angle = 30f;

    private void OnTriggerEnter(Collider _col)
    {
        if (!_col.CompareTag(Constants.Tag.Player) && !_col.CompareTag(Constants.Tag.AICar))
        {
            return;
        }
    }

    private void OnTriggerExit(Collider _col)
    {
        if (!_col.CompareTag(Constants.Tag.Player) && !_col.CompareTag(Constants.Tag.AICar))
        {
            return;
        }

        // m_Rate acts as a chance out of 100: with m_Rate 30 the jump is set only when the draw is
        // 30 or less.
        if (m_Rate >= Constants.Random.Next(0, 100))
        {
            CarController controller = _col.GetComponentInParent<CarController>();
            if (controller != null)
            {
                controller.SetJumpInfo(true, m_Power, m_Angle);
            }
        }
    }
}
