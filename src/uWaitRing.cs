/*
 * Animates a waiting ring of sprite segments. While enabled, a coroutine starts each segment's
 * color tween in turn, waitTime_ apart, then reverses all of them and repeats. OnEnable applies
 * the configured depth and tween duration before starting; OnDisable stops the loop, disables the
 * tweens and sets every segment to the dark off color.
 */
using UnityEngine;
using System.Collections;

public class uWaitRing : MonoBehaviour {

	[SerializeField]
	int					depth_;

	[SerializeField]
	UISprite[]			objRing_	= new UISprite[8];

	[SerializeField]
	float				waitTime_	= 0.05f;

	TweenColor[]		twColor_;

	Color off_		= new Color32(33, 33, 33, 255);

	void Awake()
	{
		twColor_		= new TweenColor[objRing_.Length];

		for (int iLoop = 0 ; iLoop < objRing_.Length ; iLoop++)
		{
			twColor_[iLoop]	= objRing_[iLoop].GetComponent<TweenColor>();
		}
	}

	void OnEnable()
	{
		// Whether to rewrite depths is decided from the first segment only.
		bool isChange	= (objRing_[0].depth != depth_);

		for (int iLoop = 0 ; iLoop < objRing_.Length ; iLoop++)
		{
			if (isChange)
			{
				objRing_[iLoop].depth	= depth_;
			}

			twColor_[iLoop].duration	= waitTime_;
		}

		StartCoroutine(CorWait());
	} 

	void OnDisable()
	{
		StopAllCoroutines();

		for (int iLoop = 0 ; iLoop < objRing_.Length ; iLoop++)
		{
			twColor_[iLoop].enabled		= false;
			objRing_[iLoop].color			= off_;
		}
	} 

	IEnumerator CorWait()
	{
		while (true)
		{
			for (int iLoop = 0 ; iLoop < objRing_.Length ; iLoop++)
			{
				twColor_[iLoop].Sample(0f, false);
				twColor_[iLoop].PlayForward();
				yield return new WaitForSeconds(waitTime_);
			}

			for (int iLoop = 0 ; iLoop < objRing_.Length ; iLoop++)
			{
				twColor_[iLoop].PlayReverse();
			}

			yield return new WaitForSeconds(waitTime_);
		}
	}
}
