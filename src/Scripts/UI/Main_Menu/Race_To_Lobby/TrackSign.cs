/*
 * Holds the single live sign display. Awake registers it as the static instance and hides both
 * sign slots. ShowTrackSign loads the sign texture from bundles only when the type changes, then
 * activates just the slot that matches the on/off type.
 */
using UnityEngine;
using System.Collections;

using Revolt3;

public class TrackSign : MonoBehaviour
{

	private eSignType curType_;

	[SerializeField]
	private GameObject[] signObj_ = null;

	[SerializeField]
	private UITexture[] sign_ = null;


	private Texture curTexture_ = null;
	
	// UI Singleton instance
	private static TrackSign instance_ = null;
	
	// UI Singleton 호출
	public static TrackSign Instance
	{
		get {
			return instance_;
		}
	}
	
	
	// UI Singleton Clear: 중복된 instance가 생길 가능성이 있음으로 정리
	void OnDestroy()
	{
		instance_ = null;
	}
	
	// UI Singleton 초기화
	void Awake() {
		instance_ = this;
		HideTrackSign();
	}

	public void ShowTrackSign(eSignType _type, eSignOnOffType _type2)
	{
		if (gameObject.activeInHierarchy == false) {
			return;
		}
		StartCoroutine(LoadSign(_type, _type2));
	}

	IEnumerator LoadSign(eSignType _type, eSignOnOffType _type2)
	{
		// When the same sign type is shown again, the bundle load is skipped and the cached
		// texture is reused.
		if (curType_ != _type) {
		    string tmpPath = "UI/Sign/" + _type.ToString();
			yield return StartCoroutine(BundleMgr.Ins.LoadAssetAsync(tmpPath, (_request) =>
			{
				Texture tmpSign = _request.GetAsset<Texture>();
				curTexture_ = tmpSign;
			}, typeof(Texture)));

			curType_ = _type;
		}

		int id = 0;
		while (id < 2)
		{
			if (signObj_[id] != null)
				signObj_[id].SetActive(id == (int)_type2);

			++id;
		}
		// The on/off type value doubles as the slot index, so it must be 0 or 1.
		sign_[(int)_type2].mainTexture = curTexture_;
	}

	public void HideTrackSign()
	{
		for (int count = 0; count < 2; count++)
		{
			signObj_[count].SetActive(false);
		}
	}

	public static void SetActive(bool _IsActive)
	{
		if (instance_ == null) return;
		instance_.gameObject.SetActive(_IsActive);
	}
}
