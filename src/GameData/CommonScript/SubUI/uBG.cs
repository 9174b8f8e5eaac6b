/*
 * Stretches this widget and any box collider to the UI size plus two units each way, and closes
 * the top sub UI when clicked.
 */
using UnityEngine;

public class uBG : MonoBehaviour
{
    private UIWidget widget_;

    private void Awake()
    {
        widget_ = GetComponent<UIWidget>();
        if (widget_ == null) return;
        widget_.width = Values.GetUIWidth() + 2;
        widget_.height = Values.GetUIHeight() + 2;

        BoxCollider cBC = GetComponent<BoxCollider>();
        if (cBC != null)
        {
            cBC.size = Values.Vector3Set(Values.GetUIWidth() + 2, Values.GetUIHeight() + 2, 0);
        }
    }

    public void OnClick_Close()
    {
        if (UISystem.UIManager.Instance != null)
        {
            UISystem.UIManager.Instance.CloseSubUI();
        }
    }
}
