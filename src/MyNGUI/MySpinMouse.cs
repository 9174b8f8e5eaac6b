using UnityEngine;

/// <summary>Turns the 3D view behind the lobby screens with a drag on the screen: a sideways drag turns the target
/// (the camera's pivot by the car) about the vertical, an up-down drag tilts it, inside the X limit when one is set.
/// In the showroom view (the lobby's menus hidden) the view also turns slowly by itself while nobody drags.</summary>
public class MySpinMouse : MonoBehaviour
{
	#region Fields
	public float spinSpeed = 0.3f;			// degrees per pixel dragged
	public float showroomSpeed = 10f;		// degrees per second
	public bool isShowroom { get; private set; }

	Transform target_;
	bool pressed_;
	bool limitX_;
	float minX_;
	float maxX_;
	float angleX_;
	float angleY_;
	#endregion

	#region Public
	/// <summary>Spins this target from now on; _resetAngle takes its present angles as the start, else it gets the spin's.</summary>
	public void SetTarget(Transform _target, bool _resetAngle)
	{
		target_ = _target;
		if (target_ == null) return;
		if (_resetAngle)
		{
			Vector3 euler = target_.localEulerAngles;
			angleX_ = Mathf.DeltaAngle(0f, euler.x);
			angleY_ = euler.y;
		}
		Apply();
	}

	/// <summary>Keeps the tilt between _min and _max degrees (or frees it).</summary>
	public void SetLimitX(bool _use, float _min, float _max)
	{
		limitX_ = _use;
		minX_ = _min;
		maxX_ = _max;
		Apply();
	}

	public void SetShowroom(bool _showroom) { isShowroom = _showroom; }
	#endregion

	#region Touch
	void OnPress(bool _pressed) { pressed_ = _pressed; }

	void OnDrag(Vector2 _delta)
	{
		angleY_ += _delta.x * spinSpeed;
		angleX_ -= _delta.y * spinSpeed;
		Apply();
	}

	void Update()
	{
		if (!isShowroom || pressed_ || target_ == null) return;
		angleY_ += showroomSpeed * Time.deltaTime;
		Apply();
	}

	void Apply()
	{
		if (limitX_) angleX_ = Mathf.Clamp(angleX_, minX_, maxX_);
		angleY_ = Mathf.Repeat(angleY_, 360f);
		if (target_ != null) target_.localRotation = Quaternion.Euler(angleX_, angleY_, 0f);
	}
	#endregion
}
