/*
 * Each frame, places the LookAtCamera on the line from this object toward the platform point, at
 * fraction distanceRate_ of the way. The fraction shrinks when the line is blocked and grows back
 * by 0.005 per frame when it is clear. The result is then lifted above the ground below it.
 */
using UnityEngine;
using System.Collections;

// @@ 카메라 플랫폼 포인트
public class CameraPlatformPoint : MonoBehaviour
{
	[SerializeField] private Transform targetPlatformTrans_ = null;			// @@ 플랫폼 대상 트랜스
	[SerializeField] private LookAtCamera targetCamera_ = null;				// @@ LookAt 카메라의 대상
	private Transform trans_ = null;										// @@ Trans
	[SerializeField] private float distanceRate_ = 1.0f;					// @@ 거리의 비율
	private Vector3 curPos_ = Vector3.zero;

	// @@ 각성
	void Awake()
	{
		trans_ = transform;
	}
	
	// @@ 시작
	void Start()
	{
		StartCoroutine(CheckWall());
	}

	// @@ 활성화
	void OnEnable()
	{
		StopAllCoroutines();
		StartCoroutine(CheckWall());
	}

	// @@ 플랫폼 트랜스 세트
	public void SetPlatformTrans(Transform _targetTrans)
	{
		this.targetPlatformTrans_ = _targetTrans;
	}

	// @@ 코루틴 벽 체크
	private IEnumerator CheckWall()
	{
		Vector3 dir = Vector3.zero;

		// The ray length is measured once, when the loop starts, and is reused every frame.
		float distance = Values.Distance(trans_.position, targetPlatformTrans_.position);

		while(true)
		{
			{
				Vector3 vColPos = Vector3.zero;

				dir = targetPlatformTrans_.position - trans_.position;
				if(Values.ColliderWall(trans_.position, dir, distance, out vColPos))
				{
					if(distanceRate_ > 0.0f)
					{
						vColPos.y -= 0.2f;
						Vector3 vCamPos = targetCamera_.transform.position;
						float fBeginDist = Values.Distance(trans_.position, vCamPos);
						float fEndDist = Values.Distance(trans_.position, vColPos);

						// Steps the rate down by 0.1 until the camera would sit no farther than
						// the lowered hit point. Because Lerp clamps its fraction, the loop stops
						// by a rate of 0 at the latest.
						while(fBeginDist > fEndDist)
						{
							distanceRate_ -= 0.1f;
							vCamPos = Vector3.Lerp(trans_.position, targetPlatformTrans_.position, distanceRate_);
							fBeginDist = Values.Distance(trans_.position, vCamPos);
						}
					}
				}
				else
				{
					if(distanceRate_ < 1.0f)
					{
						distanceRate_ += 0.005f;
					}
				}
			}

			curPos_ = Vector3.Lerp(trans_.position, targetPlatformTrans_.position, distanceRate_);

			{
				Vector3 vColPos = Values.ColliderTrack(curPos_, Vector3.down, 10.0f);

				if(!vColPos.Equals(Vector3.zero))
				{
					if(curPos_.y < vColPos.y + 0.5f)
					{
						curPos_.y = vColPos.y + 0.5f;
					}
				}
			}

			targetCamera_.SetPosition(curPos_);

			yield return null;
		}
	}
}
