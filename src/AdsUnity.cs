/*
 * Plays a Unity Ads video through the Unity Advertisements API and passes its outcome to the
 * finish, skip or fail delegate held by AdsBase. Show relies on Init having created m_Opt with
 * OnCallBackResult as its result callback. Show hands the callbacks to the base and, only when the
 * SDK is initialized and ready, turns on the background. It then starts a coroutine that waits for
 * the sub-UI lock to clear before showing the reward zone.
 */
using Revolt3;
using static Revolt3.Constants;

using UISystem;
using UnityEngine.Advertisements;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class AdsUnity : AdsBase
{

    ShowOptions m_Opt;

    public AdsUnity()
            : base()
    {

    }

    public override void Init() {
        base.Init();
        // The null guard keeps a single options object and one callback registration across
        // repeated Init calls.
        if (null == m_Opt) {
            m_Opt = new UnityEngine.Advertisements.ShowOptions();
            m_Opt.resultCallback = OnCallBackResult;
        }

    }

	public override void Show( DelegateDefault finish = null, 
							   DelegateDefault skip = null, 
							   DelegateDefault fail = null )
    {
        base.Show(finish, skip, fail);

        // If the SDK is not ready, no ad is shown and none of the delegates is called from here.
        if (UnityEngine.Advertisements.Advertisement.isInitialized &&
            UnityEngine.Advertisements.Advertisement.IsReady()) {
            EnableBG();
            StartCoroutine(ShowCoroutine());
        }
	}

    IEnumerator ShowCoroutine() {
        yield return new WaitForFixedUpdate();
        while (UIManager.Instance.IsSubUILock) {
            yield return new WaitForFixedUpdate();
        }
        Advertisement.Show(AdsString.UnityAds_RewardVideoZone, m_Opt);
    }

    void OnCallBackResult(ShowResult result) {
        // The background is turned off whatever the result, before the matching delegate runs.
        DisableBG();
        switch (result) {
            case ShowResult.Finished:
                if (null != DelegateViewFinish)
                    DelegateViewFinish();
                Debug.Log("UnityAds View Finished : Reward Call");
                break;

            case ShowResult.Skipped:
                if (null != DelegateViewSkip)
                    DelegateViewSkip();

                Debug.Log("UnityAds View Skip");
                break;

            case ShowResult.Failed:
                if (null != DelegateViewFail)
                    DelegateViewFail();

                Debug.Log("UnityAds View Failed");
                break;
        }
    }


}
