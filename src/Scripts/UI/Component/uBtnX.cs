/*
 * Close button that calls OnBtnCloseAll on the current sub UI.
 */
using Revolt3;

namespace UISystem
{
  public class uBtnX : UnityEngine.MonoBehaviour
  {
    public void OnClick_BtnX()
    {
      SubUIBase _ui = UIManager.Instance.GetCurSubUI();
      _ui.OnBtnCloseAll();
    }
  }
}
