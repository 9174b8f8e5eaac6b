/*
 * Survives scene loads and drives MapManager from keys: 1 loads track trackID_ in play type
 * modeType_ as a campaign, 2 disables terrain objects, and 3 removes everything.
 */
using UnityEngine;

public class LoadMap : MonoBehaviour
{
	[SerializeField] private int trackID_ = 0;
	[SerializeField] private MyData.Data.ePlayType modeType_ = MyData.Data.ePlayType.Speed;
	
	// @@ 각성
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	// @@ 업데이트
	void Update()
	{
		// @@ 맵 로드
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			StartCoroutine(MapManager.Instance.LoadTerrain(trackID_, modeType_, eGameMode.CAMPAIGN, 0, false));
		}
		// @@ 지형 오브젝트 비활성화
		else if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			MapManager.Instance.DisableTerrainObject();
		}
		// @@ 모두 제거
		else if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			MapManager.Instance.RemoveAll();
		}
	}
}
