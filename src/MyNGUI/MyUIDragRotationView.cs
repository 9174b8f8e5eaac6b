using UnityEngine;

/// <summary>The race HUD's steering wheel: a sideways drag turns it (at most LimitedAngle either way) and it turns
/// back to the middle when let go. CurrentAngle reads like a Euler z: left 0..180, right 180..360.</summary>
public class MyUIDragRotationView : MonoBehaviour
{
	public float LimitedAngle = 90f;
	public bool pressed = false;

	float angle_ = 0f;
	int currentTouchID_ = -1;
	float returnToCenterSpeed_ = 360f;

	public float CurrentAngle { get { return Mathf.Repeat(angle_, 360f); } }

	void OnPress(bool _pressed)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || pressed == _pressed) return;
		pressed = _pressed;
		currentTouchID_ = pressed ? UICamera.currentTouchID : -1;
	}

	void OnDrag(Vector2 _delta)
	{
		if (currentTouchID_ != UICamera.currentTouchID) return;
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		SetAngle(angle_ - _delta.x);
	}

	void Update()
	{
		if (pressed || angle_ == 0f) return;
		float step = returnToCenterSpeed_ * Time.deltaTime;
		SetAngle(Mathf.Abs(angle_) <= step ? 0f : angle_ - Mathf.Sign(angle_) * step);
	}

	void SetAngle(float _angle)
	{
		angle_ = Mathf.Clamp(_angle, -LimitedAngle, LimitedAngle);
		transform.localRotation = Quaternion.Euler(0f, 0f, angle_);
	}
}
