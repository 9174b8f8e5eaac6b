using UnityEngine;

/// <summary>
/// Exposes the cached transform's forward, position and right as spline point data. trans_ is
/// assigned in Awake, so the properties are valid only after Awake has run.
/// </summary>
public class AITarget : MonoBehaviour
{
    //! @brief SplinePointの向きベクトル
    //! @brief Vector forwards of SplinePoint
    public Vector3 SplinePointDir
    {
        get
        {
            return trans_.forward;
        }
    }

    //! @brief SplinePointの座標（中心位置）
    //! @brief Coordinates of SplinePoint (center position)
    public Vector3 SplinePointPos
    {
        get
        {
            return trans_.position;
        }
    }

    //! @brief SplineMeshの横方向を通るベクトル
    //! @brief Vector passing in the horizontal direction of SplineMesh
    public Vector3 SplinePointRight
    {
        get
        {
            return trans_.right;
        }
    }

    protected Transform trans_;

	// Use this for initialization
	void Awake()
    {
        trans_ = transform;
	}
}
