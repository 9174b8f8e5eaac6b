using UnityEngine;

/// <summary>A HUD effect made of the tweens on its object and below it, played and stopped as one.</summary>
public class MyTweenAni : MonoBehaviour
{
	UITweener[] Tweens { get { return GetComponentsInChildren<UITweener>(true); } }

	/// <summary>Whether a tween of the effect is still running.</summary>
	public bool IsPlay
	{
		get
		{
			if (!gameObject.activeInHierarchy) return false;
			foreach (UITweener tween in Tweens)
			{
				if (tween.enabled) return true;
			}
			return false;
		}
	}

	/// <summary>Plays every tween from its start.</summary>
	public void Play()
	{
		foreach (UITweener tween in Tweens)
		{
			tween.PlayForward();
			tween.ResetToBeginning();
		}
	}

	/// <summary>Stops every tween and puts it back at its start.</summary>
	public void Stop()
	{
		foreach (UITweener tween in Tweens)
		{
			tween.enabled = false;
			tween.ResetToBeginning();
		}
	}

	/// <summary>Shows and plays the effect, or stops and hides it.</summary>
	public void SetActive(bool _active)
	{
		if (_active)
		{
			gameObject.SetActive(true);
			Play();
		}
		else
		{
			Stop();
			gameObject.SetActive(false);
		}
	}
}
