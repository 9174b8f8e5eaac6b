/*
 * Drives the race-to-hangar transition screen. OnOpen stores any sub-UIs to reopen, clears replay
 * mode and starts a coroutine. That coroutine tears down race state step by step while advancing
 * the loading bar. Once the main UI lock is released, it unloads all asset bundles. It then opens
 * the lobby with the stored sub-UIs, or the trial showroom for a trial request.
 */
using UnityEngine;
using System.Collections;

using Revolt3;
using Revolt3.Effect;
using MyData.Data;

using UISystem;

/// <summary>
/// 트랙에서 격납고로 전환시 표시
/// </summary>
public class uRaceToLobby : MainUIBase
{
	#region Values
	/// <summary>
	/// Holds the sub-UIs to open after the transition; it is null when OnOpen received no value.
	/// </summary>
	private OpenSubUIValue[] subUIs_ = null;
	[SerializeField]
	private AudioClip acBGM			= null;
	[SerializeField]
	private uToolTip tooltip_		= null;							//로딩과 함께 보여지는 tip
	[SerializeField]
	private uLoadingBar bar_		= null;							// 로딩 experience bar
	#endregion

    #region Implementations
    public override eMainUI GetUIType() { return eMainUI.MU_RACE_TO_LOBBY; }
	public override IEnumerator OnOpen(UIValueBase _value)
	{
		if (_value == null) {
			subUIs_ = null;
		}
		else {
			subUIs_ = ((Value)_value).subUIs_;
		}

		// Race모드에서 Back버튼 누를시 ReplayMode_ = false가 실행이 안돼서 왔다갔다 했을시 Externmanager가 제대로 생성되지 않았음
		if (ReplayMgr.Ins.IsReplayMode_)
		{
			ReplayMgr.Ins.IsReplayMode_ = false;
		}

		bar_.Init(eLoadingBarType.LOAD);
		tooltip_.PlayToolTip();
		StartCoroutine(Init_Coroutine());
        yield return null;
	}
    private IEnumerator Init_Coroutine()
    {
		NetworkManager.Instance.MsgCheck();

		// 결제 성공여부가 0인 것이 있으면 서버와 다시 체크
		IABMgr.Instance.CheckBuyRecord();

		if (acBGM != null)
		{
			SoundMgr.Instance.SetBgm(acBGM, false);
			// The clip is cleared after it is handed over, so this instance sets the music only on
			// its first open.
			acBGM = null;
			SoundMgr.Instance.PlayBgm(false);
		}

		bar_.SetPercent(0.05f);

		yield return new WaitForSeconds(0.1f);

		bar_.SetPercent(0.1f);
		{
			GameManager.Instance.CurrentRaceMode = MyData.Data.ePlayType.None;
		}
		yield return new WaitForSeconds(0.1f);

		bar_.SetPercent(0.2f);

		CameraManager.Instance.ChangeCamera(eCameraType.CT_NONE);
		PlayerManager.Instance.Clear();

		// 타이어 스키드 마크 삭제
		SkidMarkMgr.Instance.Release();

		CarManager.Instance.ReleaseCar();

		yield return new WaitForSeconds(0.1f);

		bar_.SetPercent(0.4f);

		// 맵 삭제
		MapManager.Instance.RemoveAll();
		yield return new WaitForSeconds(0.1f);

		bar_.SetPercent(0.9f);
		LobbyManager.Instance.SetActiveLobbyObj(true);

		yield return new WaitForEndOfFrame();
        bar_.SetPercent(1f);
        yield return new WaitForEndOfFrame();

        // Bundle unloading and opening the next main UI both wait until the main UI lock is
        // released.
        while (UIManager.Instance.IsMainUILock)
        {
          yield return null;
        }

        BundleMgr.UnloadAssetBundleAll();

        yield return new WaitForSeconds(0.1f);

		if (subUIs_ != null) {
			// Only the first entry is checked. A trial-main request goes to the trial showroom
			// behind a blind, with no sub-UIs. Anything else opens the lobby with the full list.
			if (subUIs_[0].subUI_ == eSubUI.SU_OPEN_TRIAL_MAIN) {
				yield return StartCoroutine(uBlind.Instance.Show_Coroutine(0f));
				UIManager.Instance.OpenMainUI(eMainUI.MU_SHOWROOM_TRIAL, new TrialModeValue(CarManager.Instance.iTrialCarJointID), false, new OpenSubUIValue[0]);
			}
			else {
				UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY, null, true, subUIs_);
			}
		}
		else {
			UIManager.Instance.OpenMainUI(eMainUI.MU_LOBBY, null, true, new OpenSubUIValue[0]);
		}
    }
    #endregion

	public class Value : UIValueBase
	{
		public OpenSubUIValue[] subUIs_;

		public Value(params OpenSubUIValue[] _subUIs)
		{
			subUIs_ = _subUIs;
		}
	}
}
