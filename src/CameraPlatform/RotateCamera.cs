using UnityEngine;
using System.Collections;

/// <summary>
/// Rotate camera.
/// @@ 회전 카메라
/// </summary>
public class RotateCamera : MonoBehaviour
{
	[SerializeField] private Transform targetTrans_ = null;			// @@ 트랜스 대상
	private Transform trans_ = null;									// @@ Trans
	[SerializeField] private float angle_ = 360.0f;						// @@ 각도

	// @@ 각성
	void Awake()
	{
		trans_ = transform;
	}

	// @@ 시작
	void Start()
	{
		// targetTrans_ must be set before this starts, because the loop reads it every frame.
		StartCoroutine(Update_Rotate());
	}

	// @@ 세트는 대상 트랜스
	public void SetTargetTrans(Transform _trans)
	{
		targetTrans_ = _trans;
	}

	// @@ 코루틴 갱신 회전
	IEnumerator Update_Rotate()
	{
		while(true)
		{
			// Orbits the target around world up at angle_ degrees per second. 360 gives one full
			// turn per second.
			trans_.RotateAround(targetTrans_.position, Values.vector3Up_, angle_ * Time.deltaTime);

			yield return null;
		}
	}
}
