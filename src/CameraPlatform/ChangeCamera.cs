using UnityEngine;

// @@ 변경 카메라
public class ChangeCamera : MonoBehaviour
{
	[SerializeField] private CameraPlatform platform_ = null;								// @@ 카메라의 플랫폼
	[SerializeField] private LookAtCamera cam_ = null;								// @@ 카메라 자신
	private int curId_ = 2;

	// @@ 각성
	void Awake()
	{

	}

	// @@ 업데이트
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.C))
		{
			// Each C press advances curId_, wrapping from 9 to 1. After the first press it stays
			// within 1..9.
			++curId_;

			if(curId_ > 9)
			{
				curId_ = 1;
			}
		}
	}
}
