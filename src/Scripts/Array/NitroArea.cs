/*
 * Trigger that tells the entering car's AIUnityVer component it is in a nitro area with rate_, and
 * on exit tells it it has left, passing 0.
 */
using UnityEngine;
using Revolt3;
using Revolt3.AI;

public class NitroArea : MonoBehaviour
{
    [SerializeField]
    private float rate_ = 100f;

    private void OnTriggerEnter(Collider _col)
    {
        // Both player-tagged and AI-tagged cars pass, and both get the same AIUnityVer call.
        if (!_col.CompareTag(Constants.Tag.Player) &&
            !_col.CompareTag(Constants.Tag.AICar))
        {
            return;
        }

        AIUnityVer aiUnityVer = _col.GetComponent<AIUnityVer>();
        aiUnityVer.EnterNitroArea(true, rate_);
    }

    private void OnTriggerExit(Collider _col)
    {
        if (!_col.CompareTag(Constants.Tag.Player) &&
           !_col.CompareTag(Constants.Tag.AICar))
        {
            return;
        }

        AIUnityVer aiUnityVer = _col.GetComponent<AIUnityVer>();
        aiUnityVer.EnterNitroArea(false, 0f);
    }
}
