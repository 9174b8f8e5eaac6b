/*
 * Flies the rig along MegaShapeArc splines used in pairs: the even spline gives the position and
 * the odd one gives the look point, both in the shape's local space.
 */
using UnityEngine;
using System.Collections;

// @@ 카메라 플랫폼 스 플라인
public class CameraPlatformSpline : CameraPlatformBase
{
	public enum eSPLINE_TYPE
	{
		MOVE,
		LOOK,
		MAX,
	}
	[SerializeField] private Transform m_trCamera = null;		// @@ 카메라
	private const float MAX_MOVE_TIME		= 10.0f;				// @@ 최대 이동 시간
	
	// @@ 세트 타겟
	public override void SetTarget(Transform _targetTrans)
	{
	}
	
	// @@ 얻기 위해 카메라
	public override Camera GetCamera()
	{
		if(m_trCamera == null)
		{
			return null;
		}
		
		if(cam_ == null)
		{
			cam_ = m_trCamera.GetComponent<Camera>();
		}
		
		return cam_;
	}
	
	// @@ (트랜스폼)카메라 트랜스 얻기 위해
	public override Transform GetCameraTrans()
	{
		return m_trCamera;
	}

	public override void UpdatePosition()
	{
	}

	public override void UpdateRotate()
	{
	}

	// @@ 해제
	public override void Release()
	{
		EndCameraMove();
		base.Release();
	}

	// @@ 카메라 이동 시작 하기
	public IEnumerator BeginCameraMove(MegaShapeArc ms)
	{
		// Ends at once for a missing shape or zero duration. The caller must start the returned
		// enumerator on this component for EndCameraMove to stop it.
		if(ms == null || ms.durationTime.Equals(0.0f))
			yield break;
		
		float fRate = 0.0f;
		float fTime = Time.realtimeSinceStartup;
		Transform trCamShape = ms.transform;
		// The int overload excludes the upper bound, so 4 splines give pair 0 or 1.
		int iID = Random.Range(0, ms.GetSplineCount() /2);
		
		Vector3 vPos = Vector3.zero;
		Vector3 vDir = Vector3.zero;
		bool isFinished = false;
		
		while(!isFinished)
		{
			if(trCamShape == null || trans_ == null || ms == null)
			{
				break;
			}
			
			if(fRate >= 1.0f)
			{
				fRate = 1.0f;
				
				isFinished = true;
			}
			
			vPos = ms.InterpCurve3D(iID*2, fRate, true);
			vPos = trCamShape.TransformPoint(vPos);
			trans_.position = vPos;
			
			vDir = ms.InterpCurve3D(iID*2+1, fRate, true);
			vDir = trCamShape.TransformPoint(vDir);
			trans_.LookAt(vDir);
			
			// Progress uses real time, so timeScale has no effect; with a 4 s duration, the rate
			// is 0.25 after 1 s.
			fRate = (Time.realtimeSinceStartup - fTime) / ms.durationTime;
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	// @@ 종료 카메라이 모션
	public void EndCameraMove()
	{
		StopAllCoroutines();
	}
}
