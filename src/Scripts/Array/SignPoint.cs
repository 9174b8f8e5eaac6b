/*
 * Trigger that shows a track sign of the configured type and on/off kind while the player's car is
 * inside, and hides it on exit; AI cars are ignored.
 */
using UnityEngine;
using Revolt3;

public class SignPoint : MonoBehaviour
{
    [SerializeField]
    private eSignType singType_;

    [SerializeField]
    private eSignOnOffType onOffType_;


    private void OnTriggerEnter(Collider _col)
    {
        if (!_col.CompareTag(Constants.Tag.Player))
        {
            return;
        }

		// Both handlers do nothing when TrackSign has no instance.
		if( TrackSign.Instance)
		{
			TrackSign.Instance.ShowTrackSign(singType_, onOffType_);
		}
	}

    private void OnTriggerExit(Collider _col)
    {
        if (!_col.CompareTag(Constants.Tag.Player))
        {
            return;
        }

		if( TrackSign.Instance)
		{
            TrackSign.Instance.HideTrackSign();
        }
    }
}
