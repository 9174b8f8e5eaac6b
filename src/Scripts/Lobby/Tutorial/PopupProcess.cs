/*
 * Plays a staged intro whenever the object is enabled. It resets the pieces to their start state
 * and waits for the sub-UI lock to clear. It then slides the base and scales the description, and
 * finally shows the label and then the guide effects.
 */
using System.Collections;
using UnityEngine;

public class PopupProcess : MonoBehaviour
{
	[SerializeField]
	private Transform baseTrans_;
	[SerializeField]
	private Transform descTrans_;
	[SerializeField]
	private GameObject labelObj_;
	[SerializeField]
	private GameObject[] guideEffect_;



	[SerializeField]
	private Vector3 baseTransFrom_ = Vector3.zero;
	[SerializeField]
	private Vector3 baseTransTo_ = Vector3.zero;
	[SerializeField]
	private Vector3 descScaleFrom_ = Vector3.zero;
	[SerializeField]
	private Vector3 descScaleTo_ = Vector3.zero;

	private void OnEnable()
	{
		// The whole sequence restarts on every enable, so showing the popup again replays it from
		// the beginning.
		StartCoroutine(Update_Coroutine());
	}

	private void Init()
	{
		baseTrans_.localPosition = baseTransFrom_;
		descTrans_.localScale = descScaleFrom_;
		labelObj_.SetActive(false);
		for(int id = 0; id < guideEffect_.Length; ++id)
		{
			guideEffect_[id].SetActive(false);
		}
	}

	private IEnumerator Update_Coroutine()
	{
		Init();

		while (UISystem.UIManager.Instance.IsSubUILock)
		{
			yield return null;
		}

		float startTime = Time.realtimeSinceStartup;
		float progressTime = 0f;

		//위치 이동,
		while (progressTime < 1)
		{
			// Real time drives the tween, not scaled time, so it still runs when Time.timeScale is
			// 0. After 0.25 s, t is 0.5 and the base sits halfway. Lerp clamps t, so the last pass
			// lands exactly on the target.
			progressTime = (Time.realtimeSinceStartup - startTime) / 0.5f;
			baseTrans_.localPosition = Vector3.Lerp(baseTransFrom_, baseTransTo_, progressTime);
			yield return null;
		}
		yield return null;

		//팝업창 붙기
		startTime = Time.realtimeSinceStartup;
		progressTime = 0f;
		while (progressTime < 1)
		{
			progressTime = (Time.realtimeSinceStartup - startTime) / 0.5f;
			descTrans_.localScale = Vector3.Lerp(descScaleFrom_, descScaleTo_, progressTime);
			yield return null;
		}
		yield return null;

		//설명글 출력
		labelObj_.SetActive(true);
		yield return null;
		
		for (int id = 0; id < guideEffect_.Length; ++id)
		{
			guideEffect_[id].SetActive(true);
		}

		yield return null;
	}
}
