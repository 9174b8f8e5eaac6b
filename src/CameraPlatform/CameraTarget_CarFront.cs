using UnityEngine;

// @@ 카메라 대상 차량 앞
public class CameraTarget_CarFront : MonoBehaviour
{
	private Transform trans_ = null;									// @@ Trans
	private Transform targetTrans_ = null;								// @@ 트랜스 대상
	[SerializeField] private float frontOffset_ = 1.0f;					// @@ 앞 오프셋
	private Vector3 tmpVector3_ = Vector3.zero;							// @@ 임시 Vector3

	// @@ 각성
	void Awake()
	{
		trans_ = transform;
	}
	
	// @@ 설정 목표 트랜스
	public void SetTargetTrans(Transform _target)
	{
		this.targetTrans_ = _target;
	}
	
	// @@ Fixed 업데이트
	void FixedUpdate()
	{
		if(targetTrans_ == null)
			return;
		
		// Each physics step this point sits frontOffset_ units (1 by default) ahead along the
		// target's forward.
		tmpVector3_ = targetTrans_.forward * this.frontOffset_;
		trans_.position = targetTrans_.position + tmpVector3_;
	}

	// @@ 비활성화
	void OnDisable()
	{
		// Disabling drops the target. SetTargetTrans must be called again after re-enabling.
		this.targetTrans_ = null;
	}
}
