using UnityEngine;

namespace Revolt3.Car
{
	/// <summary>
	/// The car's aerial: it bends back with the car's speed and springs to and fro when the speed changes.
	/// The showroom turns it off.
	/// </summary>
	public class Aerial : MonoBehaviour
	{
		[SerializeField] private float maxBendAngle_ = 30f;
		[SerializeField] private float stiffness_ = 60f;
		[SerializeField] private float damping_ = 6f;

		private CarController car_;
		private Quaternion baseRotation_;
		private float angle_;
		private float angularSpeed_;

		void Awake()
		{
			car_ = GetComponentInParent<CarController>();
			baseRotation_ = transform.localRotation;
		}

		void OnDisable()
		{
			angle_ = angularSpeed_ = 0f;
			transform.localRotation = baseRotation_;
		}

		void LateUpdate()
		{
			if (car_ == null || Time.deltaTime <= 0f) return;

			float target = -maxBendAngle_ * Mathf.Clamp01(car_.CurrentSpeed / 300f);
			angularSpeed_ += ((target - angle_) * stiffness_ - angularSpeed_ * damping_) * Time.deltaTime;
			angle_ += angularSpeed_ * Time.deltaTime;
			transform.localRotation = baseRotation_ * Quaternion.AngleAxis(angle_, Vector3.right);
		}
	}
}
