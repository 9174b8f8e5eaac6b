using System.Collections.Generic;
using UnityEngine;
using InputName = Revolt3.Constants.Input;

namespace Revolt3.Library.Input
{
	/// <summary>
	/// The game's input layer: virtual buttons and axes kept by name. The HUD's touch handlers press them,
	/// the car controls read them, and the device keys are fed in each frame.
	/// </summary>
	public static class CrossPlatformInputManager
	{
		#region Virtual button
		public class VirtualButton
		{
			public delegate void OnClick();

			private bool touching_;
			private bool pressed_;
			private OnClick onClick_;

			public bool IsPressed { get { return pressed_; } }

			public void Down()
			{
				touching_ = true;
				pressed_ = true;
			}

			/// <summary> Release; a release while still pressed is a click. </summary>
			public void Up()
			{
				bool click = pressed_;
				touching_ = false;
				pressed_ = false;
				if (click && onClick_ != null) onClick_();
			}

			/// <summary> The finger slid back onto the button. </summary>
			public void DragOver()
			{
				if (touching_) pressed_ = true;
			}

			/// <summary> The finger slid off the button: no longer pressed, and no click at its release. </summary>
			public void DragOut()
			{
				pressed_ = false;
			}

			public void AddClick(OnClick _onClick)
			{
				onClick_ += _onClick;
			}

			/// <summary> Removes _onClick, or every handler if it is null. </summary>
			public void RemoveClick(OnClick _onClick)
			{
				if (_onClick == null) onClick_ = null;
				else onClick_ -= _onClick;
			}
		}
		#endregion

		private static readonly Dictionary<string, VirtualButton> buttons_ = new Dictionary<string, VirtualButton>();
		private static readonly Dictionary<string, float> axes_ = new Dictionary<string, float>();

		private static VirtualButton Button(string _name)
		{
			VirtualButton button;
			if (!buttons_.TryGetValue(_name, out button))
			{
				button = new VirtualButton();
				buttons_.Add(_name, button);
			}
			return button;
		}

		#region Buttons
		public static bool GetButton(string _name)
		{
			VirtualButton button;
			return buttons_.TryGetValue(_name, out button) && button.IsPressed;
		}

		public static void SetButtonDown(string _name) { Button(_name).Down(); }
		public static void SetButtonUp(string _name) { Button(_name).Up(); }
		public static void SetButtonDragOver(string _name) { Button(_name).DragOver(); }
		public static void SetButtonDragOut(string _name) { Button(_name).DragOut(); }

		public static void SetClickEvent(string _name, VirtualButton.OnClick _onClick)
		{
			Button(_name).AddClick(_onClick);
		}

		public static void DeleteClickEvent(string _name, VirtualButton.OnClick _onClick)
		{
			VirtualButton button;
			if (buttons_.TryGetValue(_name, out button)) button.RemoveClick(_onClick);
		}
		#endregion

		#region Axes
		public static float GetAxis(string _name)
		{
			float value;
			return axes_.TryGetValue(_name, out value) ? value : 0f;
		}

		private static void SetAxis(string _name, float _value) { axes_[_name] = Mathf.Clamp(_value, -1f, 1f); }
		public static void SetAxisPositive(string _name) { SetAxis(_name, 1f); }
		public static void SetAxisNegative(string _name) { SetAxis(_name, -1f); }
		public static void SetAxisZero(string _name) { SetAxis(_name, 0f); }
		#endregion

		#region Device keys
		/// <summary> A device key that works a virtual button (and, if axis_ is not 0, sets its axis while held). </summary>
		private class KeyBinding
		{
			public readonly KeyCode key_;
			public readonly string name_;
			public readonly float axis_;
			public bool held_;

			public KeyBinding(KeyCode _key, string _name, float _axis)
			{
				key_ = _key;
				name_ = _name;
				axis_ = _axis;
			}

			public void Poll()
			{
				bool held = UnityEngine.Input.GetKey(key_);
				if (held == held_) return;
				held_ = held;
				if (held)
				{
					if (axis_ != 0f) SetAxis(name_, axis_);
					SetButtonDown(name_);
				}
				else
				{
					if (axis_ != 0f && GetAxis(name_) == axis_) SetAxisZero(name_);
					SetButtonUp(name_);
				}
			}
		}

		/// <summary> Keys read once a frame: the back key (Escape on Android). </summary>
		private static readonly KeyBinding[] frameKeys_ =
		{
			new KeyBinding(KeyCode.Escape, InputName.Cancel, 0f),
		};

		/// <summary> Driving keys, read at the physics rate like the car controls. </summary>
		private static readonly KeyBinding[] fixedKeys_ =
		{
			new KeyBinding(KeyCode.UpArrow, InputName.Accel, 1f),
			new KeyBinding(KeyCode.DownArrow, InputName.Brake, 1f),
			new KeyBinding(KeyCode.LeftArrow, InputName.Horizontal, -1f),
			new KeyBinding(KeyCode.RightArrow, InputName.Horizontal, 1f),
			new KeyBinding(KeyCode.Space, InputName.Nitro, 0f),
		};

		public static void UpdateUnityInput()
		{
			for (int i = 0; i < frameKeys_.Length; ++i) frameKeys_[i].Poll();
		}

		public static void FixedUpdateUnityInput()
		{
			for (int i = 0; i < fixedKeys_.Length; ++i) fixedKeys_[i].Poll();
		}
		#endregion
	}
}
