/*
 * Survives scene loads and cycles car bodies from keys. Start lists the prefab names found on disk
 * under Resources/Car/Body. Key 1 swaps in the next body through ResourceManager, key 2 forces a
 * garbage collection, and key 3 unloads unused assets.
 */
using UnityEngine;

public class LoadCar : MonoBehaviour
{
	[SerializeField] private string curCarName_ = string.Empty;					// @@ 현재 차이름
	[SerializeField] private string[] carArray_ = null;							// @@ 배열자동차
	[SerializeField] private int curCarId_ = 0;									// @@ 현재 차 ID
	private GameObject bodyObj_ = null;											// @@ 몸체 Obj

	// @@ 각성
	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	// @@ 시작
	void Start()
	{
		string path = Values.MakeString(Application.dataPath, "/Resources/Car/Body/");
		carArray_ = System.IO.Directory.GetFiles(path, "*.prefab");

		for(int i=0;i<carArray_.Length;++i)
		{
			// Strips the folder and extension, so ".../Car/Body/X.prefab" becomes "X", the name
			// passed to GetCarBody.
			carArray_[i] = carArray_[i].Replace(path, string.Empty);
			carArray_[i] = carArray_[i].Replace(".prefab", string.Empty);
		}
	}

	// @@ 업데이트
	void Update()
	{
		// @@ 차 로드
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			LoadCarBody();
		}
		// @@ 메모리 정리
		else if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			System.GC.Collect();
		}
		// @@ 로드 되지 않은 리소스 정리
		else if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			Resources.UnloadUnusedAssets();
		}
	}

	// @@ 차 몸체 로드
	void LoadCarBody()
	{
		curCarName_ = carArray_[curCarId_];

		// The previous body is released before the next one is fetched; the index wraps to 0 after
		// the last name.
		if(bodyObj_ != null)
		{
			ResourceManager.Instance.ReleaseCarBody(bodyObj_);
		}
		
		bodyObj_ = ResourceManager.Instance.GetCarBody(curCarName_);
		bodyObj_.transform.localPosition = Values.vector3Zero_;
		bodyObj_.transform.localRotation = Values.rotateZero_;
		bodyObj_.transform.localScale = Values.vector3One_;

		++curCarId_;
		if(curCarId_ >= carArray_.Length)
		{
			curCarId_ = 0;
		}
	}
}
