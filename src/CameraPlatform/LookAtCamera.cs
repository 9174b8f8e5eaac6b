using UnityEngine;

/// <summary>
/// Look at camera.
/// @@ 대상을 바라보는 카메라
/// </summary>
public class LookAtCamera : MonoBehaviour
{
	/// <summary>
	/// The last LookAtCamera to run Awake becomes Instance. It is null until one has.
	/// </summary>
	private static LookAtCamera instance_ = null;						// @@ 인스턴스
	public static LookAtCamera Instance
	{
		get { return instance_; }
	}
	private Transform trans_;											// @@ Trans
	[SerializeField] private Transform baseTrans_ = null;				// @@ 트랜스 베이스
	[SerializeField] private Transform targetTrans_ = null;				// @@ 트랜스 대상

	// @@ 각성
	void Awake()
	{
		instance_ = this;
	}

	// @@ 시작
	void Start()
	{
		trans_ = transform;
	}

	// @@ 업데이트
	void Update()
	{
		UpdateLookAt();
	}

	// @@ 세트 베이스 트랜스
	public void SetBaseTrans(Transform _trans)
	{
		// Snaps to the new base at once. CameraPlatformPoint then sets the position every frame.
		baseTrans_ = _trans;
		UpdatePosition();
	}

	// @@ 설정은 대상 트랜스
	public void SetTragetTrans(Transform _trans)
	{
		targetTrans_ = _trans;
	}

	// @@ 업데이트 위치
	public void UpdatePosition()
	{
		// Set here too because SetBaseTrans and SetPosition can be called before Start assigns
		// trans_.
		if(trans_ == null)
		{
			trans_ = transform;
		}

		if(baseTrans_ != null)
		{
			trans_.position = baseTrans_.position;
		}
	}

	// @@ 세트 위치
	public void SetPosition(Vector3 _pos)
	{
		if(trans_ == null)
		{
			trans_ = transform;
		}
		
		trans_.position = _pos;
	}

	// @@ 대상 바라보기
	void UpdateLookAt()
	{
		if(targetTrans_ == null)
			return;

		// Turns to face the target every frame. With no target the orientation is left as is.
		trans_.LookAt(targetTrans_);
	}
}
