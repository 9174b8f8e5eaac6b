/*
 * Gives a first-person view. The camera is parented to the target at local offset (0, 1, 2) with
 * no rotation, and the inherited FixedUpdate copies the target's position and forward onto the
 * rig. Release returns the camera to the rig at the same offset.
 */
using UnityEngine;

public class CameraPlatformFPS : CameraPlatformBase
{
	[SerializeField] private Transform cameraTrans_ = null;				// @@ 카메라 트랜스
	
	// @@ 세트 타겟
	public override void SetTarget(Transform _targetTrans)
	{
		// Skips the base SetTarget, so no Rigidbody, base point or LookAtCamera setup happens.
		targetTrans_ = _targetTrans;

		cameraTrans_.parent = _targetTrans;
		cameraTrans_.localPosition = Values.Vector3Set(0.0f, 1.0f, 2.0f);
		cameraTrans_.localRotation = Values.rotateZero_;
	}

	// @@ 얻기 위해 카메라
	public override Camera GetCamera()
	{
		if(cameraTrans_ == null)
		{
			return null;
		}
		
		if(cam_ == null)
		{
			cam_ = cameraTrans_.GetComponent<Camera>();
		}
		
		return cam_;
	}

	// @@ (트랜스폼)카메라 트랜스 얻기 위해
	public override Transform GetCameraTrans()
	{
		return cameraTrans_;
	}

	// @@ 업데이트 위치
	public override void UpdatePosition()
	{
		trans_.position = targetTrans_.position;
	}

	// @@ 업데이트 로테이트
	public override void UpdateRotate()
	{
		trans_.forward = targetTrans_.forward;
	}

	// @@ 해제
	public override void Release()
	{
		cameraTrans_.SetParent(trans_);
		cameraTrans_.localPosition = Values.Vector3Set(0.0f, 1.0f, 2.0f);
		cameraTrans_.localRotation = Values.rotateZero_;

		base.Release();
	}
}
