/*
 * Drives an on/off switch whose label and three tweens follow state_, and reports changes made by
 * the user through the DelegateBool passed to Init. OnClick_Item flips the state. SetAuto forces
 * the switch on and disables the button, and when auto is turned off it re-enables the button and
 * restores the saved control option.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
  public class uBarToggle : MonoBehaviour
  {
    [SerializeField] private Btn_NGUIEvent btn_ = null;
    [SerializeField] private UILabel labMsg_ = null;
    [SerializeField] private TweenPosition twSwitch_ = null;
    [SerializeField] private TweenPosition twLab_ = null;
    [SerializeField] private TweenColor twColor_ = null;

    private bool state_ = false;

    private DelegateBool onClick_;

    public void Init(DelegateBool _onClick)
    {
      onClick_ = _onClick;
    }

    public void SetAuto(bool _auto)
    {
      if(_auto)
      {
        btn_.Disable();
        Set(true, true);
        // Set has already written the "on" text, so this line replaces it with the auto label.
        labMsg_.text = GameManager.GetString(Constants.STR.ControllerAuto);
      }
      else
      {
        btn_.Enable();
        Set(GameManager.Instance.OptionInfo.Control.IsAccHold);
      }
    }

    // 기울이기 조작법
    public void Set(bool _state, bool _auto = false)
    {
      if (_state)
      {
        labMsg_.text = GameManager.GetString(Constants.STR.ControllerOn);
        twSwitch_.PlayForward();
        twLab_.PlayForward();
        twColor_.PlayForward();
      }
      else
      {
        labMsg_.text = GameManager.GetString(Constants.STR.ControllerOff);
        twSwitch_.PlayReverse();
        twLab_.PlayReverse();
        twColor_.PlayReverse();
      }

      state_ = _state;

      // Calls with _auto set, as SetAuto makes, update the visuals without firing the callback.
      if (_auto == false && onClick_ != null)
      {
        onClick_(state_);
      }
    }

    public void Enable()
    {
      btn_.Enable();
    }

    public void Disable()
    {
      btn_.Disable();
    }

    public void OnClick_Item()
    {
      Set(!state_);
    }
  }
}
