/*
 * Trigger that opens the stage tutorial the first time the player's car enters it, then disables
 * its own collider so it cannot fire again.
 */
using UnityEngine;
using Revolt3;

public class ShowTutorialGuide : MonoBehaviour
{
    /// <summary>
    /// 팝업 종류
    /// </summary>
    [SerializeField]
    private eTutorialPopupType popupType;

    [SerializeField]
    private int index_;

    //--------------------------------------------------------------------------------

    private void OnTriggerEnter(Collider _col)
    {
        if (!_col.CompareTag(Constants.Tag.Player))
        {
            return;
        }

        Collider col = GetComponent<Collider>();
        col.enabled = false;

        // Nothing opens when no uStage instance exists, but the collider has already been turned
        // off by then.
        if (UISystem.uStage.Instance != null)
        {
            UISystem.uStage.Instance.OpenTutorial();
        }
    }
}
