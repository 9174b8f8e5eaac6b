/*
 * A back button. On Awake it stays shown only while UIManager has at least one sub UI open, unless
 * alwaysOn is set, and a click closes the current sub UI.
 */
using Revolt3;
using UnityEngine;

namespace UISystem
{
  public class uBtnBack : MonoBehaviour
  {
    [SerializeField]private bool alwaysOn = false;

    private void Awake()
    {
      if (alwaysOn == false)
      {
        gameObject.SetActive(UIManager.Instance.GetSubUICount() > 0);
      }
    }

    public void OnClick_BtnBack()
    {
      SubUIBase _ui = UIManager.Instance.GetCurSubUI();
      _ui.OnBtnClose();
    }
  }
}
