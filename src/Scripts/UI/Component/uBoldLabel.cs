/*
 * Splits a string so that one character is drawn by labBig_ or labSmall_ and the rest by the other
 * label, with the two placed side by side. Set lays out the labels from x=0 with an optional gap
 * and records in endPosX_ where the pair ends in the parent's space. SetAlignCenter uses endPosX_
 * to centre the object, so it must run after Set. During layout both labels use ResizeFreely so
 * that their widths match the text.
 */
using UnityEngine;

public class uBoldLabel : MonoBehaviour
{
  [SerializeField] private UILabel labBig_ = null;
  [SerializeField] private UILabel labSmall_ = null;

  private Transform transform_ = null;

  public string bigText_
  {
    get
    {
      return labBig_.text;
    }
    set
    {
      labBig_.text = value;
    }
  }

  public string smallText_
  {
    get
    {
      return labSmall_.text;
    }
    set
    {
      labSmall_.text = value;
    }
  }

  /// <summary>
  /// Right edge of the text, which includes this object's own local x at the time Set ran.
  /// </summary>
  public float endPosX_
  {
    get;
    private set;
  }

  public Vector3 localPosition
  {
    get
    {
      if (transform_ == null)
      {
        transform_ = transform;
      }

      return transform_.localPosition;
    }
    private set
    {
      if (transform_ == null)
      {
        transform_ = transform;
      }

      transform_.localPosition = value;
    }
  }

  bool front_ = false;

  Vector3 vecBig_;
  Vector3 vecSmall_;

  /// <summary>
  /// _pos chooses whether the single character is the first or the last one, and _type chooses
  /// which label draws it.
  /// </summary>
  public void Set(eBoldPos _pos, eBoldType _type, string _text, float _space = 0)
  {
    vecBig_ = labBig_.cachedTransform.localPosition;
    vecSmall_ = labSmall_.cachedTransform.localPosition;
    labBig_.overflowMethod = UILabel.Overflow.ResizeFreely;
    labSmall_.overflowMethod = UILabel.Overflow.ResizeFreely;

    // A string of one character, or an empty string, goes wholly to labBig_. The label positions
    // are written back unchanged and endPosX_ keeps its previous value.
    if (_text.Length > 1)
    {
      if (_pos == eBoldPos.Front)
      {
        if (_type == eBoldType.Big)
        {
          labBig_.text = _text.Substring(0, 1);
          labSmall_.text = _text.Substring(1);

          labBig_.MakePixelPerfect();
          labSmall_.MakePixelPerfect();

          vecBig_.x = 0;
          // Example: the big letter is 30 wide, _space is 2, the object is at x=10 and the small
          // text is 80 wide. The small label then starts at 32, and endPosX_ is 10+32+80=122.
          vecSmall_.x = vecBig_.x + labBig_.width + _space;
          endPosX_ = localPosition.x + vecSmall_.x + labSmall_.width;
        }
        else
        {
          labSmall_.text = _text.Substring(0, 1);
          labBig_.text = _text.Substring(1);

          vecSmall_.x = 0;
          vecBig_.x = vecSmall_.x + labSmall_.width + _space;
          endPosX_ = localPosition.x + vecBig_.x + labBig_.width;
        }
      }
      else
      {
        if (_type == eBoldType.Big)
        {
          labBig_.text = _text.Substring(_text.Length - 1);
          labSmall_.text = _text.Substring(0, _text.Length - 1);
          labBig_.MakePixelPerfect();
          labSmall_.MakePixelPerfect();
          vecSmall_.x = 0;
          vecBig_.x = vecSmall_.x + labSmall_.width + _space;
          endPosX_ = localPosition.x + vecBig_.x + labBig_.width;
        }
        else
        {
          labSmall_.text = _text.Substring(_text.Length - 1);
          labBig_.text = _text.Substring(0, _text.Length - 1);
          vecBig_.x = 0;
          vecSmall_.x = vecBig_.x + labBig_.width + _space;
          endPosX_ = localPosition.x + vecSmall_.x + labSmall_.width;
        }
      }
    }
    else
    {
      labBig_.text = _text;
      labSmall_.text = string.Empty;
    }

    labBig_.cachedTransform.localPosition = vecBig_;
    labSmall_.cachedTransform.localPosition = vecSmall_;
    // Switching back after layout makes later text changes shrink into the measured size instead
    // of resizing the label.
    labBig_.overflowMethod = UILabel.Overflow.ShrinkContent;
    labSmall_.overflowMethod = UILabel.Overflow.ShrinkContent;
  }

  public void SetAlignCenter()
  {
    Vector3 vec = transform.localPosition;
    // For example, an endPosX_ of 122 moves the object to x=-61.
    vec.x = endPosX_ * 0.5f * -1;
    transform.localPosition = vec;
  }

  public void Release()
  {
    labBig_ = null;
    labSmall_ = null;
  }

  private void OnDestroy()
  {
    Release();
  }

  public enum eBoldPos
  {
    Front,
    End
  }

  public enum eBoldType
  {
    Big,
    Small
  }
}
