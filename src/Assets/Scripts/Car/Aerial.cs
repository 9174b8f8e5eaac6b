using UnityEngine;

namespace Revolt3.Car
{
	/// <summary>
	/// 차 안테나: 차가 가속, 감속, 선회하면 반대로 휘었다가 스프링처럼 돌아온다.
	/// </summary>
	public class Aerial : MonoBehaviour
	{
		[SerializeField] float stiffness_ = 80f;	// 휜 각도를 되돌리는 힘
		[SerializeField] float damping_ = 6f;		// 흔들림이 줄어드는 정도
		[SerializeField] float bendPerAcc_ = 0.5f;	// 가속도(m/s²) 1 당 휘는 힘
		[SerializeField] float maxAngle_ = 35f;

		Transform trans_;
		Quaternion baseRot_;
		Vector3 lastPos_;
		Vector3 lastVel_;
		Vector2 bend_;		// x: 앞뒤, y: 좌우 (도)
		Vector2 bendVel_;

		void Awake()
		{
			trans_ = transform;
			baseRot_ = trans_.localRotation;
		}

		void OnEnable()
		{
			lastPos_ = trans_.position;
			lastVel_ = Vector3.zero;
			bend_ = bendVel_ = Vector2.zero;
			trans_.localRotation = baseRot_;
		}

		void LateUpdate()
		{
			float dt = Time.deltaTime;
			if (dt <= 0f) return;

			Vector3 vel = (trans_.position - lastPos_) / dt;
			Transform frame = trans_.parent != null ? trans_.parent : trans_;
			Vector3 acc = frame.InverseTransformDirection(vel - lastVel_) / dt;
			lastPos_ = trans_.position;
			lastVel_ = vel;

			// 끝이 관성으로 가속 반대쪽에 남는다.
			Vector2 force = new Vector2(-acc.z, acc.x) * bendPerAcc_ - bend_ * stiffness_ - bendVel_ * damping_;
			bendVel_ += force * dt;
			bend_ += bendVel_ * dt;
			bend_.x = Mathf.Clamp(bend_.x, -maxAngle_, maxAngle_);
			bend_.y = Mathf.Clamp(bend_.y, -maxAngle_, maxAngle_);

			trans_.localRotation = baseRot_ * Quaternion.Euler(bend_.x, 0f, bend_.y);
		}
	}
}
