/*
 * Holds the rig beside the target at race start and orbits it at angle_ degrees per second.
 * SetTarget snaps the rig onto the target's position and heading, uses base point 1, and makes the
 * LookAtCamera face the target.
 */
using UnityEngine;

public class CameraPlatformRaceReady : CameraPlatformBase
{
	// @@ 세트 타겟
	public override void SetTarget(Transform _targetTrans)
	{
		targetTrans_ = _targetTrans;

		InitPosition();
		
		trans_.forward = targetTrans_.forward;
		targetRigid_ = targetTrans_.GetComponent<Rigidbody>();
		
		curPointIndex_ = 1;
		// @@ 카메라 목표를 설정
		camera_.SetBaseTrans(positionArray_[curPointIndex_].transform);
		camera_.SetTragetTrans(_targetTrans);
		
		// @@ 카메라 설정 지점을 플랫폼
		cameraPlatformPoint_.SetPlatformTrans(positionArray_[curPointIndex_].transform);
	}

	public override void UpdatePosition()
	{
	}

	public override void UpdateRotate()
	{
		trans_.RotateAround(targetTrans_.position, Values.vector3Up_, angle_* Time.deltaTime);
	}
}
