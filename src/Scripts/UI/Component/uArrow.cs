/*
 * Shows, hides and turns a scroll hint arrow and its background according to a UIScrollBar.
 * SetArrow works out the direction by comparing the bar's value with scrollValue, which it saved
 * on its previous call, so it is meant to be called repeatedly as the view scrolls. SetTopArrow
 * and SetBottomArrow only toggle visibility near one end of the range.
 */
using UnityEngine;

public class uArrow : MonoBehaviour
{
  [SerializeField] private UIScrollBar scrollBar_ = null;
  [SerializeField] private Transform arrow_ = null;
  private Vector3 arrowDown_ = new Vector3(0, 0, 90);
  private Vector3 arrowUp_ = new Vector3(0, 0, -90);

  private GameObject objArrow_ = null;
  [SerializeField]private GameObject arrowBg_ = null;

  /// <summary>
  /// Holds the bar value from the previous SetArrow call. The difference from the current value
  /// gives the scroll direction.
  /// </summary>
  private float scrollValue = 0;

  public void SetArrow()
  {
    if (objArrow_ == null)
    {
      objArrow_ = arrow_.gameObject;
    }

    // A bar size near 1 means all the content fits, and a low alpha means the bar has faded out.
    // In either case the arrow and its background are hidden.
    if (scrollBar_.barSize > 0.99 || scrollBar_.alpha < 0.1)
    {
      objArrow_.SetActive(false);
      arrowBg_.SetActive(false);
      return;
    }

    // Near the end of the range both are hidden. Near the start only the rotation changes, and
    // visibility stays as it was.
    if (scrollBar_.value >= 0.9f)
    {
      arrowBg_.SetActive(false);
      objArrow_.SetActive(false);

    }
    else if (scrollBar_.value < 0.1f)
    {
      arrow_.localEulerAngles = arrowDown_;
    }
    else
    {
      arrowBg_.SetActive(true);
      objArrow_.SetActive(true);

      // value값의 실제 증가수치는 4이하자리가 됨
      if ((scrollBar_.value - scrollValue) > 0.0004f)
      {
        // 위화살표
        arrow_.localEulerAngles = arrowDown_;
      }
      else if ((scrollBar_.value - scrollValue) < -0.0004f)
      {
        // 아래화살표
        arrow_.localEulerAngles = arrowUp_;
      }
    }

    // The early return above skips this line, so after a hidden stretch the next difference is
    // measured from the last value stored before it.
    scrollValue = scrollBar_.value;
  }

  public void SetTopArrow()
  {
    if (objArrow_ == null)
    {
      objArrow_ = arrow_.gameObject;
    }

    if (scrollBar_.value < 0.1f)
    {
      objArrow_.SetActive(false);
      arrowBg_.SetActive(false);
    }
    else
    {
      arrowBg_.SetActive(true);
      objArrow_.SetActive(true);
    }
  }

  public void SetBottomArrow()
  {
    if (objArrow_ == null)
    {
      objArrow_ = arrow_.gameObject;
    }

    // The cut-off here is 0.99, not the 0.1 used by SetTopArrow, so this arrow stays visible until
    // the bar is almost at its end.
    if (scrollBar_.value > 0.99f)
    {
      objArrow_.SetActive(false);
      arrowBg_.SetActive(false);
    }
    else
    {
      arrowBg_.SetActive(true);
      objArrow_.SetActive(true);
    }
  }

  public void Release()
  {
    scrollBar_ = null;
    arrow_ = null;
    objArrow_ = null;
    arrowBg_ = null;
  }

  private void OnDestroy()
  {
    Release();
  }
}
