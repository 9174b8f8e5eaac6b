/*
 * Resets the object's local position and rotation to the zero constants in Values each time it is
 * enabled, and on any InitObject call.
 */
using UnityEngine;
using Revolt3;

public class InitMapObj : MonoBehaviour
{
    private UnityEngine.Transform m_Tr;

    private void Awake()
    {
        m_Tr = transform;
    }

    private void OnEnable()
    {
        InitObject();
    }

    public void InitObject()
    {
        if (m_Tr == null)
        {
            return;
        }

        m_Tr.localPosition = Values.vector3Zero_;
        m_Tr.localRotation = Values.rotateZero_;
    }
}
