/*
 * Shows the first _count stars of star_ and centres the row on the last visible star through
 * uAlignCenter. A count outside 1..star_.Length hides the whole object.
 */
using UnityEngine;

namespace UISystem
{
  public class uClassStar : MonoBehaviour
  {
    [SerializeField] private UIWidget[] star_ = null;
    [SerializeField] private uAlignCenter center_ = null;

    public void Set(int _count)
    {
      int count = _count - 1;

      gameObject.SetActive(true);

      if (count < 0 || count >= star_.Length)
      {
        gameObject.SetActive(false);
        return;
      }
        
      for (int i = 0; i < star_.Length; i++)
      {
        if (i > count)
        {
          star_[i].cachedGameObject.SetActive(false);
        }
        else
        {
          star_[i].cachedGameObject.SetActive(true);
        }
      }

      // The last star shown marks the end of the row for centring. For example, a count of 3
      // centres on star_[2].
      center_.lastWidget_ = star_[count];
      center_.Set();
    }

    public void SetColor(Color _color)
    {
      for (int i = 0; i < star_.Length; i++)
      {
        star_[i].color = _color;
      }
    }
  }
}
