/*
 * Centres this object horizontally on a row of widgets by moving its local x to minus half of the
 * row's far edge, where lastWidget_ marks the row's end. Set works out that edge in this object's
 * space from lastWidget_ and its ancestors. Start runs Set once, and uClassStar calls it again
 * after it changes which star is last.
 */
using UnityEngine;

namespace UISystem
{
  public class uAlignCenter : MonoBehaviour
  {
    public UIWidget lastWidget_;

    [SerializeField] private eDirection widgetDirection_ = eDirection.LEFT;

    public void Set()
    {
      if (lastWidget_ == null)
      {
        return;
      }

      Vector3 vec = transform.localPosition;

      lastWidget_.UpdateAnchors();

      float posX = 0;
      Transform tr = lastWidget_.cachedTransform.parent;

      // Adds the x offsets of each ancestor between the widget and this object, so the sum is in
      // this object's local space.
      while (tr != transform)
      {
        posX += tr.localPosition.x;
        tr = tr.parent;
      }

      if (widgetDirection_ == eDirection.LEFT)
      {
        // LEFT subtracts the width and RIGHT adds it. For example, a widget at x=100 that is 40
        // wide gives 60 for LEFT and 140 for RIGHT.
        posX += lastWidget_.cachedTransform.localPosition.x - lastWidget_.width;
      }
      else
      {
        posX += lastWidget_.cachedTransform.localPosition.x + lastWidget_.width;
      }

      // The edge is halved and negated. For example, an edge at 140 moves this object to x=-70,
      // which centres the span 0..140 on the parent.
      vec.x = posX * 0.5f * -1;

      transform.localPosition = vec;
    }

    private void Start()
    {
      Set();
    }

    public void Release()
    {
      lastWidget_ = null;
    }

    private void OnDestroy()
    {
      Release();
    }

    private enum eDirection
    {
      LEFT,
      RIGHT
    }
  }
}
