/*
 * Chases a target with a camera rig each physics step. The rig slides toward the target at a speed
 * scaled from the target's Rigidbody speed, then swings around it until their flat headings match.
 * SetTarget must run first: it snaps the rig onto the target, selects base point 1, and hands that
 * point to the LookAtCamera and CameraPlatformPoint. ChangeBasePosition cycles through the base
 * points, and subclasses change the motion by overriding UpdatePosition and UpdateRotate.
 */
using UnityEngine;

public class CameraPlatformBase : MonoBehaviour
{
	/// <summary>
	/// Camera base points; SetTarget starts at index 1, so at least two are needed.
	/// </summary>
	[SerializeField] protected Transform[] positionArray_ = null;									// @@ การลงตำแหน่งกล้อง
	[SerializeField] protected Transform targetTrans_ = null;										// @@ เป้าหมายกล้อง
	[SerializeField] protected Rigidbody targetRigid_ = null;										// @@ เป้าหมายกล้อง
	[SerializeField] protected CameraPlatformPoint cameraPlatformPoint_;							// @@ สำหรับการตรวจสอบว่า มีสิ่งกีดขวาง ตั้งแต่ฐานรถไปจนถึงกล้อง
	[SerializeField] protected LookAtCamera camera_ = null;											// @@ พฤติกรรมของกล้อง
	[SerializeField] protected CameraTarget_CarFront carFront_ = null;								// @@ ตำแหน่งด้านหน้ารถ
	protected Transform trans_;																		// @@ Trans
	protected Camera cam_ = null;																	// @@ กล้อง
	public float rigidVelocity_ = 0.0f;																// @@ ความเร็วของเป้าหมาย
	private Vector3 targetDir_ = Vector3.zero;														// @@ ทิศทาง
	private Vector3 dir_ = Vector3.zero;															// @@ ทิศทาง
	private float tmpDistance_ = 0.0f;																// @@ ระยะทาง
	/// <summary>
	/// Factor below 1 used inside distanceMin_, so the rig moves slightly slower than the target.
	/// </summary>
	[SerializeField] private float chaseRate_ = 0.97f;												// @@ อัตราส่วนใน การตามกล้อง
	[SerializeField] private float distanceMin_ = 4.0f;												// @@ ระยะทางต่ำสุด
	[SerializeField] private float distanceMax_ = 20.0f;											// @@ ระยะทางสูงสุด
	private Vector3 tmpDir_ = Values.vector3Zero_;													// @@ ทิศทาง
	private Vector3 addPos_ = Values.vector3Zero_;													// @@ ตำแหน่งที่จะบวก
	private bool useNitro_ = false;																	// @@ ใช้ ไนโตร
	/// <summary>
	/// Armed by every UseNitro assignment, true or false, and cleared only when the gap drops below
	/// distanceMin_.
	/// </summary>
	private bool forceClose_ = false;																// @@ ผลักดังกล้อง ใกล้รถ
	/// <summary>
	/// Latched once the gap exceeds distanceMin_ + overCheck_ (6 by default); cleared below
	/// distanceMin_.
	/// </summary>
	private bool forceOver_ = false;																// @@ ผลักดัง กล้อง หนีห่างจากรถ
	private float overCheck_ = 2.0f;																// @@ เช็ค ระยะ กล้อง
	[SerializeField] private float rotateOffSet_ = 0.75f;											// @@ การหมุน รอบ
	private Quaternion tmpDirQuat_ = Values.rotateZero_;											// @@ ทิศทาง (ควอเทอร์เนียน)
	private Vector3 tmpVector3_ = Values.vector3Zero_;												// @@ เวกเตอร์ชั่วคราว
	[SerializeField] private Vector3 cross_ = Vector3.zero;											// @@ เครื่องหมาย คร่อม
	[SerializeField] private float offset_ = 2.0f;													// @@ ออฟเซท
	/// <summary>
	/// Signed yaw gap from the last UpdateRotate; CameraPlatformRaceReady uses it as an orbit
	/// speed.
	/// </summary>
	[SerializeField] public float angle_ = 0.0f;													// @@ มุม
	[SerializeField] private float dot_ = 0.0f;														// @@ dot
	private Vector3 fromVec_ = Values.vector3Zero_;													// @@ เวกเตอร์ต้นทาง
	private Vector3 toVec_ = Values.vector3Zero_;													// @@ เวกเตอร์ปลายทาง
	protected int curPointIndex_ = 1;																// @@ จุด ดัชนี

	// @@ รับ กล้อง
	public virtual Camera GetCamera()
	{
		if(this.camera_ == null)
		{
			return null;
		}

		if(cam_ == null)
		{
			cam_ = camera_.GetComponent<Camera>();
		}

		return cam_;
	}

	// @@ รับ Transform กล้อง
	public virtual Transform GetCameraTrans()
	{
		return camera_.transform;
	}

	// @@ กำหนด เป้าหมาย
	public virtual void SetTarget(Transform _targetTrans)
	{
		targetTrans_ = _targetTrans;

		// @@ ตำแหน่ง การเริ่มต้น
		InitPosition();

		// @@ หมุน การเริ่มต้น
		InitRotationInverse();

		if(targetTrans_ != null)
		{
			targetRigid_ = targetTrans_.GetComponent<Rigidbody>();
		}
		else
		{
			targetRigid_ = null;
		}

		curPointIndex_ = 1;
		// @@ กำหนด ตำแหน่ง พื้นฐาน
		camera_.SetBaseTrans(positionArray_[curPointIndex_].transform);
		
		// @@ กำหนด เป้าหมาย คันหน้ารถ
		carFront_.SetTargetTrans(_targetTrans);
		
		// @@ กำหนด ตำแหน่งแพลตฟอร์ม
		cameraPlatformPoint_.SetPlatformTrans(positionArray_[curPointIndex_].transform);
	}

	// @@ ตำแหน่ง การเริ่มต้น
	public void InitPosition(Vector3 _pos, Vector3 _dir)
	{
		trans_.position = _pos;
		trans_.forward = _dir;
	}

	// @@ ตำแหน่ง การเริ่มต้น
	public void InitPosition()
	{
		if(this.targetTrans_ != null)
		{
			trans_.position = targetTrans_.position;
		}
	}
	
	// @@ หมุน การเริ่มต้น
	public void InitRotation()
	{
		if(targetTrans_ != null)
		{
			trans_.forward = targetTrans_.forward;
		}
	}

	// @@ หมุน การเริ่มต้น
	public void InitRotationInverse()
	{
		if(targetTrans_ != null)
		{
			// The target's forward, expressed in its own local space, points along +Z for any
			// positive z scale, so the rig faces world +Z whatever the target's heading.
			trans_.forward = targetTrans_.InverseTransformVector(targetTrans_.forward);
		}
	}

	// @@ รับ Transform ตำแหน่ง
	public Transform GetPositionTrans(int _index)
	{
		if(_index >= positionArray_.Length)
		{
			return null;
		}

		return positionArray_[_index];
	}
	
	// @@ Awake การทำงาน
	void Awake()
	{
		trans_ = transform;
	}

	// @@ Fixed อัปเดต
	void FixedUpdate()
	{
		// Inside FixedUpdate, Time.deltaTime is the fixed timestep, and the step sizes below scale
		// with it.
		if(targetTrans_ == null)
			return;

		UpdatePosition();

		UpdateRotate();
	}

	// @@ ปล่อย
	public virtual void Release()
	{
		targetTrans_ = null;
	}

	// @@ รับ ไนโตร
	public bool UseNitro
	{
		get { return this.useNitro_; }
		set
		{
			useNitro_ = value;
			forceClose_ = true;
		}
	}

	// @@ อัปเดต ตำแหน่ง
	public virtual void UpdatePosition()
	{
		if(targetTrans_ != null)
		{
			tmpDir_ = targetTrans_.position - trans_.position;
			tmpDistance_ = Values.Distance3D(trans_.position, targetTrans_.position);
			tmpDir_.Normalize();

			// Needs targetRigid_, which SetTarget fetches from the target.
			rigidVelocity_ = targetRigid_.velocity.magnitude;

			{

				if(!UseNitro)
				{
					if(tmpDistance_ > (distanceMin_ + overCheck_) && !forceOver_)
					{
						forceOver_ = true;
					}

					// Inside distanceMin_, a speed of 30, a step of 0.02 and a chaseRate_ of 0.97
					// move the rig 0.582 toward the target.
					if(tmpDistance_ < distanceMin_)
					{
						addPos_ = tmpDir_ * rigidVelocity_ * chaseRate_ * Time.deltaTime;

						if(forceClose_)
						{
							forceClose_ = false;
						}

						if(forceOver_)
						{
							forceOver_ = false;
						}
					}
					else
					{
						// forceClose_ outranks forceOver_; with only forceOver_ set, speed 30 at
						// step 0.02 moves the rig 30 × 1.6 × 0.02 = 0.96.
						if(forceClose_)
						{
							addPos_ = tmpDir_ * rigidVelocity_ * 1.1f * Time.deltaTime;
						}
						else if(forceOver_)
						{
							addPos_ = tmpDir_ * rigidVelocity_ * 1.6f * Time.deltaTime;
						}
						else
						{
							addPos_ = tmpDir_ * rigidVelocity_ * 1.0f * Time.deltaTime;
						}
					}
				}
				else
				{
					// With nitro, the rig trails at 0.8 of target speed until distanceMax_, then
					// matches it.
					if(tmpDistance_ < distanceMax_)
					{
						addPos_ = tmpDir_ * rigidVelocity_ * 0.8f * Time.deltaTime;
					}
					else
					{
						addPos_ = tmpDir_ * rigidVelocity_ * Time.deltaTime;
					}
				}

				// Beyond distanceMax_ + 20 (40 by default), the rig snaps onto the target instead
				// of moving.
				if(tmpDistance_ > (distanceMax_ + 20.0f))
				{
					InitPosition();

					return;
				}

				trans_.position += addPos_;
			}
		}
	}

	// @@ 업데이트 회전
	public virtual void UpdateRotate()
	{
		if(targetTrans_ != null)
		{
			fromVec_ = Values.Vector3Set(trans_.forward.x, 0.0f, trans_.forward.z);
			toVec_ = Values.Vector3Set(targetTrans_.forward.x, 0.0f, targetTrans_.forward.z);

			angle_ = Vector3.Angle(fromVec_, toVec_);

			cross_ = Vector3.Cross(fromVec_, toVec_);
			// Vector3.Angle is unsigned; the sign of the cross product's y gives the turn
			// direction about up.
			if(cross_.y < 0.0f)
			{
				angle_ *= -1.0f;
			}

			// A 30° gap with step 0.02 and offset_ 2 turns 1.2°, closing 4% of the gap per step.
			trans_.RotateAround(targetTrans_.position, Values.vector3Up_, angle_* Time.deltaTime * offset_);

			// Zeroing x and z leaves only rotation about the vertical axis; the step is skipped
			// when both are already zero.
			if(trans_.localRotation.x.Equals(0.0f) && trans_.localRotation.z.Equals(0.0f))
				return;

			Quaternion q = trans_.localRotation;
			q.x = q.z = 0.0f;
			trans_.localRotation = q;
		}
	}

	// @@ 기본 위치 변경
	public void ChangeBasePosition()
	{
		Transform trans = null;

		// Wraps past the end: with three points, the order from 1 is 2, 0, 1.
		++curPointIndex_;
		if(curPointIndex_ >= positionArray_.Length)
		{
			curPointIndex_ = 0;
		}

		trans = positionArray_[curPointIndex_].transform;

		// @@ 카메라 목표를 설정
		camera_.SetBaseTrans(trans);

		// @@ 플랫폼 위치 설정
		cameraPlatformPoint_.SetPlatformTrans(trans);
	}
}
