using System.Collections.Generic;
using UnityEngine;

/// <summary>The blinking of the "new" icons (battery refill, mission done): TotalReset starts every one of them again
/// together so they blink in step.</summary>
public class MyTweenAlpha : TweenAlpha
{
	static readonly List<MyTweenAlpha> all_ = new List<MyTweenAlpha>();

	void Awake() { all_.Add(this); }

	void OnDestroy() { all_.Remove(this); }

	public static void TotalReset()
	{
		for (int i = 0; i < all_.Count; ++i)
		{
			MyTweenAlpha tween = all_[i];
			if (tween == null || !tween.gameObject.activeInHierarchy) continue;
			tween.PlayForward();
			tween.ResetToBeginning();
		}
	}
}
