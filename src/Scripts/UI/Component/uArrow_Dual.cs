/*
 * Toggles two separate arrows, one for each end of a scroll bar's range.
 */
using UnityEngine;

public class uArrow_Dual : MonoBehaviour
{
	[SerializeField] private UIScrollBar scrollBar_ = null;

	[SerializeField] private GameObject minArrow_ = null;
  [SerializeField] private GameObject maxArrow_ = null;

  public void SetArrow()
  {
    // At either end only that end's arrow is hidden, and the other arrow keeps its current state.
    // Both arrows are shown again only when the value is between 0.05 and 0.95.
    if (scrollBar_.value >= 0.95f)
    {
      maxArrow_.SetActive(false);
    }
    else if (scrollBar_.value <= 0.05f)
    {
      minArrow_.SetActive(false);
    }
    else
    {
      maxArrow_.SetActive(true);
      minArrow_.SetActive(true);
    }
  }
}
