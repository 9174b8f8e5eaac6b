/*
 * Shows one car statistic as a title, a number and a bar; type_ chooses top speed, acceleration,
 * handling or nitro. Set reads the value from a UIState and rounds it up to 1 or 3 decimals. It
 * sets the bar's length from where the car's maximum lies between the global minimum and maximum,
 * and the bar's fill from where the current value lies between the global minimum and the car's
 * maximum. The Compare subclass reuses the protected values that Set stores.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
  public class uCarStateItem : MonoBehaviour
  {
    [SerializeField] protected StateType type_ = StateType.TOP_SPEED;

    [SerializeField] private UILabel labTitle_ = null;    // 타이틀
    [SerializeField] protected UILabel labValue_ = null;  // 스테이터스 값
    [SerializeField] protected UIWidget unit_ = null;     // 단위 km/h, kg/p.s., N.m
    [SerializeField] protected UISlider barSlider_ = null;

    protected float currentValue_;
    protected float maxValue_;
    protected float minValue_;
    protected float sliderSize_;

    /// <summary>
    /// Widths of the bar's background and foreground as they are laid out in the scene. Set scales
    /// these original widths, not the current ones, so repeated calls do not keep shrinking the
    /// bar.
    /// </summary>
    private int[] sliderWidth_ = new int[2];

    protected virtual void Awake()
    {
			if(barSlider_ != null)
			{
				sliderWidth_[0] = barSlider_.backgroundWidget.width;
				sliderWidth_[1] = barSlider_.foregroundWidget.width;
			}
    }

    private void Start()
    {
      if (type_ == StateType.TOP_SPEED)
      {
        labTitle_.text = GameManager.GetString(Constants.STR.TopSpeed);
      }
      else if (type_ == StateType.ACCELERATION)
      {
        labTitle_.text = GameManager.GetString(Constants.STR.Acceleration);
      }
      else if (type_ == StateType.HANDLING)
      {
        labTitle_.text = GameManager.GetString(Constants.STR.Handling);
      }
      else
      {
        // Any type not listed above falls through to nitro.
        labTitle_.text = GameManager.GetString(Constants.STR.Nitro);
      }      
    }

    public virtual void Set(Revolt3.Car.UIState _nowStat, Revolt3.Car.UIState _maxStat)
    {
      currentValue_ = GetValue(_nowStat);
      maxValue_ = GetValue(_maxStat);
      minValue_ = GetMinValue();
      // Fraction of the full bar length. For example, a global range of 100..300 with a car
      // maximum of 250 gives 0.75.
      sliderSize_ = Mathf.InverseLerp(minValue_, GetMaxValue(), maxValue_);

      if(barSlider_ != null)
      {
        barSlider_.backgroundWidget.width = (int)(sliderWidth_[0] * sliderSize_);
        barSlider_.foregroundWidget.width = (int)(sliderWidth_[1] * sliderSize_);

        // The fill runs from the global minimum to this car's maximum. For example, a current
        // value of 200 with a minimum of 100 and a maximum of 250 gives about 0.67.
        barSlider_.value = Mathf.InverseLerp(minValue_, maxValue_, currentValue_);
      }

      if (type_ == StateType.TOP_SPEED
        || type_ == StateType.NITRO)
      {
        // Top speed and nitro show one decimal and the other stats show three, which matches the
        // precision GetValue rounds to.
        labValue_.text = string.Format("{0:0.0}", currentValue_);
      }
      else
      {
        labValue_.text = string.Format("{0:0.000}", currentValue_);
      }

      labValue_.MakePixelPerfect();
      // The unit widget is re-anchored because the value label has resized to fit its new text.
      unit_.UpdateAnchors();
    }

    protected float GetValue(Revolt3.Car.UIState _state)
    {
      if (type_ == StateType.TOP_SPEED)
      {
        return Turncate(_state.UITopSpeed, 1);
      }
      else if (type_ == StateType.ACCELERATION)
      {
        return Turncate(_state.UIAccelerator, 3);
      }
      else if (type_ == StateType.HANDLING)
      {
        return Turncate(_state.UIHandling, 3);
      }
      else
      {
        return Turncate(_state.UINitro, 1);
      }
    }

    protected float GetMinValue()
    {
      if (type_ == StateType.TOP_SPEED)
      {
        return Constants.GlobalWeight_REAL.TopSpeedMin_;
      }
      else if (type_ == StateType.ACCELERATION)
      {
        return Constants.GlobalWeight_REAL.AccelerationMin_;
      }
      else if (type_ == StateType.HANDLING)
      {
        return Constants.GlobalWeight_REAL.HandlingMin_;
      }
      else
      {
        return Constants.GlobalWeight_REAL.NitroMin_;
      }
    }

    protected float GetMaxValue()
    {
      if (type_ == StateType.TOP_SPEED)
      {
        return Constants.GlobalWeight_REAL.TopSpeedMax_;
      }
      else if (type_ == StateType.ACCELERATION)
      {
        return Constants.GlobalWeight_REAL.AccelerationMax_;
      }
      else if (type_ == StateType.HANDLING)
      {
        return Constants.GlobalWeight_REAL.HandlingMax_;
      }
      else
      {
        return Constants.GlobalWeight_REAL.NitroMax_;
      }
    }

    /// <summary>
    /// Rounds up to _point decimals. For example, 12.341 with _point 1 gives ceil(123.41)=124,
    /// which is 12.4. Negative values round toward zero.
    /// </summary>
    private float Turncate(float _value, int _point)
    {
      int TimeTable = 1;

      for (int i = 0; i < _point; i++)
      {
        TimeTable *= 10;
      }

      int Turncate = Mathf.CeilToInt(_value * TimeTable);

      return (float)Turncate / (float)TimeTable;
    }

    protected enum StateType
    {
      TOP_SPEED, ACCELERATION, HANDLING, NITRO
    }
  }
}
