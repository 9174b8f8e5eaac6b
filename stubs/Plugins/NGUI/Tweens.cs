// Stand-in for NGUI's TweenAlpha, TweenColor, TweenPosition, TweenRotation, TweenScale and TweenTransform:
// what each tween applies to its object at a given factor.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	/// <summary>The alpha of the widget or panel on this object (or below it).</summary>
	public float value
	{
		get { UIRect rect = target; return rect != null ? rect.alpha : 1f; }
		set { UIRect rect = target; if (rect != null) rect.alpha = value; }
	}
	UIRect target { get { UIRect rect = GetComponent<UIRect>(); return rect != null ? rect : GetComponentInChildren<UIRect>(); } }

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	/// <summary>Fades the object from its current alpha to the given one over the duration.</summary>
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tw = go.GetComponent<TweenAlpha>();
		if (tw == null) tw = go.AddComponent<TweenAlpha>();
		tw.from = tw.value;
		tw.to = alpha;
		tw.duration = duration;
		tw.style = Style.Once;
		tw.PlayForward();
		tw.ResetToBeginning();
		if (duration <= 0f) { tw.Sample(1f, true); tw.enabled = false; }
		return tw;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { cachedTransform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenRotation : UITweener
{
	/// <summary>Euler angles.</summary>
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished) { cachedTransform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor)); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished) { cachedTransform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenTransform : UITweener
{
	public Transform from;
	public Transform to;

	/// <summary>Moves, turns and scales the object from one transform's placement to the other's.</summary>
	protected override void OnUpdate(float factor, bool isFinished)
	{
		if (from == null || to == null) return;
		cachedTransform.position = Vector3.Lerp(from.position, to.position, factor);
		cachedTransform.rotation = Quaternion.Slerp(from.rotation, to.rotation, factor);
		cachedTransform.localScale = Vector3.Lerp(from.localScale, to.localScale, factor);
	}
}
