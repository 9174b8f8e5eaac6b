/*
 * Extends the stat row with a comparison against a second UIState, using extra plus and minus
 * bars, an arrow, a bracket and a label for the difference. The four-argument Set fills the base
 * row from the current or the next stat, depending on _isUpgrade. SetColor then fills the plus or
 * minus bar and sets the colours and the arrow, and SetLabel shows or hides the difference text.
 * The two-argument override clears the comparison parts and draws a plain row. SetUpgradePartStat
 * builds on that plain row and moves the base bar's fill onto the plus or minus bar.
 */
using UnityEngine;
using Car = Revolt3.Car;

namespace UISystem
{
  public class uCarStateItem_Compare : uCarStateItem
  {
    [SerializeField] private UISlider barSlider_Plus_ = null;
    [SerializeField] private UISlider barSlider_Minus_ = null;
    [SerializeField] private UIWidget iconArrow_ = null;
    [SerializeField] private UIWidget bracket_ = null;
    [SerializeField] private UILabel labCompareValue_ = null;

    /// <summary>
    /// Original width of the plus bar's foreground. Set scales it by sliderSize_, in the same way
    /// as the base bar widths.
    /// </summary>
    private int sliderPlusWidth_;

    protected override void Awake()
    {
      base.Awake();

      if(barSlider_Plus_ != null)
      {
        sliderPlusWidth_ = barSlider_Plus_.foregroundWidget.width;
      }
      
      initSliders();
    }

    public override void Set(Car.UIState _nowStat, Car.UIState _maxStat)
    {
      // The difference label is hidden and both comparison bars are emptied first, so a row reused
      // after a comparison shows no stale difference.
      labCompareValue_.cachedGameObject.SetActive(false);
      
      if(barSlider_Plus_ != null && barSlider_Minus_ != null)
      {
        barSlider_Minus_.value = barSlider_Plus_.value = 0;
      }

      base.Set(_nowStat, _maxStat);
    }

    public void Set(Car.UIState _nowStat, Car.UIState _nextStat, Car.UIState _maxStat, bool _isUpgrade)
    {
      // In the upgrade view the base bar shows the current stat. Otherwise the base bar shows the
      // next stat, and currentValue_ is set back to the current one so the difference below is
      // measured from it.
      if (_isUpgrade)
      {
        base.Set(_nowStat, _maxStat);
      }
      else
      {
        base.Set(_nextStat, _maxStat);
        currentValue_ = GetValue(_nowStat);
      }

      float compareStatValue = GetValue(_nextStat);
      float compareValue = compareStatValue - currentValue_;

      if(barSlider_Plus_ != null && barSlider_Minus_ != null)
      {
        UIWidget widget = barSlider_Plus_.foregroundWidget;
        // Both comparison bars get the same length as the base bar. For example, 200 wide at a
        // sliderSize_ of 0.75 gives 150.
        int width = (int)(sliderPlusWidth_ * sliderSize_);

        barSlider_Minus_.foregroundWidget.width = width;
        widget.width = width;
      }

      string floatValue;

      if (type_ == StateType.TOP_SPEED
        || type_ == StateType.NITRO)
      {
        floatValue = "0.0";
      }
      else
      {
        floatValue = "0.000";
      }

      // When the value drops, the comparison bar is filled up to the current value. Other stats
      // use the minus bar for this, but acceleration uses the plus bar.
      if (compareValue < 0)
      {
        if (type_ == StateType.ACCELERATION)   // ACCELERATION은 수치가 낮을수록 상승하므로
        {
          SetColor(_isUpgrade, true, Mathf.InverseLerp(minValue_, maxValue_, currentValue_));
        }
        else
        { 
          SetColor(_isUpgrade, false, Mathf.InverseLerp(minValue_, maxValue_, currentValue_));
        }

        // The difference is shown without its sign, followed by a closing parenthesis. The arrow
        // and colour show which way it went.
        SetLabel(_isUpgrade, false, Values.MakeString(Mathf.Abs(compareValue).ToString(floatValue), ")"));
      }
      else if (compareValue > 0)
      {
        if (type_ == StateType.ACCELERATION)  // ACCELERATION은 수치가 낮을수록 상승하므로
        {
          SetColor(_isUpgrade, false, Mathf.InverseLerp(minValue_, maxValue_, compareStatValue));
        }
        else
        { 
          // When the value rises, the comparison bar is filled up to the next value.
          SetColor(_isUpgrade, true, Mathf.InverseLerp(minValue_, maxValue_, compareStatValue));
        }

        SetLabel(_isUpgrade, false, Values.MakeString(Mathf.Abs(compareValue).ToString(floatValue), ")"));
      }
      else
      {
        if (barSlider_Plus_ != null && barSlider_Minus_ != null)
        {
          barSlider_Minus_.value = barSlider_Plus_.value = 0;
        }
        // Equal values hide the difference label. In a non-upgrade view, SetLabel also copies the
        // white colour onto the value and the unit.
        labCompareValue_.color = Values.white_;
        SetLabel(_isUpgrade, true);
      }

      unit_.UpdateAnchors();
    }

    private void SetColor(bool _isUpgrade, bool _plus, float _sliderValue)
    {
      if (_plus)
      {
        if (barSlider_Plus_ != null && barSlider_Minus_ != null)
        {
          barSlider_Plus_.value = _sliderValue;
          barSlider_Minus_.value = 0;
        }

        // The high case mirrors the arrow vertically, and the low branch below sets its scale back
        // to one.
        iconArrow_.cachedTransform.localScale = new Vector3(1, -1, 1);

        Color color = Values.statHighColor_;

        labCompareValue_.color = color;
        iconArrow_.color = color;
        bracket_.color = color;
      }
      else
      {
        if (barSlider_Plus_ != null && barSlider_Minus_ != null)
        {
          barSlider_Minus_.value = _sliderValue;
          barSlider_Plus_.value = 0;
        }
        iconArrow_.cachedTransform.localScale = Values.vector3One_;

        Color color = Values.statLowColor_;

        labCompareValue_.color = color;
        iconArrow_.color = color;
        bracket_.color = color;
      }
    }

    private void SetLabel(bool _isUpgrade, bool _isSame, string _compareValue = null)
    {
      if (_isUpgrade == false)
      {
        // Outside the upgrade view, the value and unit take the comparison colour that SetColor or
        // the equal branch set just before this call.
        Color color = labCompareValue_.color;

        unit_.color = color;
        labValue_.color = color;
      }

      if (_isSame)
      {
        labCompareValue_.cachedGameObject.SetActive(false);
      }
      else
      {
        labCompareValue_.cachedGameObject.SetActive(true);
        labCompareValue_.text = _compareValue;
      }
    }

    public void SetUpgradePartStat(Car.UIState _nowStat, Car.UIState _nextStat, Car.UIState _maxStat)
    {
      Set(_nextStat, _maxStat);

      float now = GetValue(_nowStat);
      float next = GetValue(_nextStat);

      Debug.Log(type_.ToString() + " from: " + now + " to:" + next);

      if (now != next)
      {
        // A higher number counts as an improvement, except for acceleration, where a lower number
        // does.
        if ((now < next && type_ != StateType.ACCELERATION) || (now > next && type_ == StateType.ACCELERATION))
        {
          // The ratio converts the base bar's fill to the comparison bar's own width so both end
          // at the same point. For example, a fill of 0.5 on a 150-wide base bar and a 200-wide
          // plus bar gives 0.375.
          barSlider_Plus_.value = barSlider_.value *
            ((float)barSlider_.foregroundWidget.width / (float)barSlider_Plus_.foregroundWidget.width);
          barSlider_.value = 0;
        }
        else
        {
          barSlider_Minus_.value = barSlider_.value *
            ((float)barSlider_.foregroundWidget.width / (float)barSlider_Minus_.foregroundWidget.width);
          barSlider_.value = 0;
        }
      }
    }

    private void initSliders()
    {
    }

    /// <summary>
    /// Adds a component of original's runtime type to destination and copies onto it each public
    /// field that GetFields returns. Properties and non-public fields, including [SerializeField]
    /// privates, are not copied.
    /// </summary>
    public static T CopyComponent<T>(T original, GameObject destination) where T : Component
    {
      System.Type type = original.GetType();
      System.Reflection.FieldInfo[] finfos = type.GetFields();

      Component copy = destination.AddComponent(type);
      foreach (System.Reflection.FieldInfo info in finfos)
      {
        info.SetValue(copy, info.GetValue(original));
      }
      return copy as T;
    }
  }
}
