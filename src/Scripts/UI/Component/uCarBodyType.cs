/*
 * Colours a body-type badge and chooses its sprite from the car's body type. Disable greys out the
 * background only.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
  public class uCarBodyType : MonoBehaviour
  {
    [SerializeField] UISprite iconBg_ = null;
    [SerializeField] UISprite iconValue_ = null;

    private Color colorBuggy_ = new Color32(203, 143, 0, 255);
    private Color colorMonster_ = new Color32(9, 227, 78, 255);
    private Color colorOnroad_ = new Color32(171, 234, 1, 255);
    private Color colorOff_ = new Color32(96, 96, 96, 255);

    public void Init(MyData.Data.eBodyType _type)
    {
      // The prefix is joined with a type word, which gives sprite names such as name_buggy.
      string spriteName = "name_";

      if (_type == MyData.Data.eBodyType.Buggy)
      {
        iconBg_.color = colorBuggy_;
        iconValue_.spriteName = Values.MakeString(spriteName, "buggy");
      }
      else if (_type == MyData.Data.eBodyType.Monster)
      {
        iconBg_.color = colorMonster_;
        iconValue_.spriteName = Values.MakeString(spriteName, "Monster");
      }
      else
      {
        // Any type other than Buggy or Monster is shown as on-road.
        iconBg_.color = colorOnroad_;
        iconValue_.spriteName = Values.MakeString(spriteName, "on-road");
      }
    }

    public void Disable()
    {
      // The value sprite is left unchanged, and a later Init restores the colour.
      iconBg_.color = colorOff_;
    }
  }
}
