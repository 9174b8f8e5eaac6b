// Stand-in for MegaFiers' MegaShape, MegaShapeArc, MegaSpline and MegaKnot: Bezier splines evaluated at constant speed.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MegaKnot
{
	public Vector3 p;
	public Vector3 invec;
	public Vector3 outvec;
}

// A curve through its knots; each segment is the cubic Bezier p[i], outvec[i], invec[i+1], p[i+1].
[Serializable]
public class MegaSpline
{
	public List<MegaKnot> knots = new List<MegaKnot>();
	public bool closed;

	const int STEPS = 32;
	[NonSerialized] float[] m_Lengths;		// arc length at each sample: segment * STEPS + step

	int SegmentCount { get { return knots.Count < 2 ? 0 : (closed ? knots.Count : knots.Count - 1); } }

	internal float length { get { Measure(); return m_Lengths.Length == 0 ? 0f : m_Lengths[m_Lengths.Length - 1]; } }

	void Measure()
	{
		if (m_Lengths != null) return;
		int samples = SegmentCount * STEPS;
		m_Lengths = new float[samples == 0 ? 0 : samples + 1];
		if (samples == 0) return;
		Vector3 prev = knots[0].p;
		for (int i = 1; i <= samples; ++i)
		{
			Vector3 pt = Bezier(i / STEPS, (float)(i % STEPS) / STEPS, i == samples);
			m_Lengths[i] = m_Lengths[i - 1] + Vector3.Distance(prev, pt);
			prev = pt;
		}
	}

	Vector3 Bezier(int _seg, float _t, bool _end)
	{
		if (_end) { _seg = SegmentCount - 1; _t = 1f; }
		MegaKnot a = knots[_seg];
		MegaKnot b = knots[(_seg + 1) % knots.Count];
		float u = 1f - _t;
		return a.p * (u * u * u) + a.outvec * (3f * u * u * _t) + b.invec * (3f * u * _t * _t) + b.p * (_t * _t * _t);
	}

	// The point at _alpha (0..1) of the curve's length; a closed curve wraps, an open one clamps.
	internal Vector3 Interp(float _alpha, out int _knot)
	{
		_knot = 0;
		if (knots.Count == 0) return Vector3.zero;
		Measure();
		if (m_Lengths.Length == 0) return knots[0].p;
		_alpha = closed ? Mathf.Repeat(_alpha, 1f) : Mathf.Clamp01(_alpha);
		float dist = _alpha * length;
		int lo = 0, hi = m_Lengths.Length - 1;
		while (hi - lo > 1)
		{
			int mid = (lo + hi) / 2;
			if (m_Lengths[mid] <= dist) lo = mid; else hi = mid;
		}
		float span = m_Lengths[hi] - m_Lengths[lo];
		float sample = lo + (span > 0f ? (dist - m_Lengths[lo]) / span : 0f);
		_knot = Mathf.Min((int)(sample / STEPS), SegmentCount - 1);
		return Bezier(_knot, sample / STEPS - _knot, false);
	}
}

public class MegaShape : MonoBehaviour
{
	public List<MegaSpline> splines = new List<MegaSpline>();

	public int GetSplineCount() { return splines.Count; }
	public float GetCurveLength(int _curve) { return splines[_curve].length; }

	// Local-space point at _alpha of curve _curve; _type true = by distance along the curve (the only way the game asks).
	public Vector3 InterpCurve3D(int _curve, float _alpha, bool _type)
	{
		int knot;
		return splines[_curve].Interp(_alpha, out knot);
	}

	// The curve's point nearest the world position _p, searched between _min and _max (wrapping past 1 when _min > _max):
	// a coarse pass, then _iterations finer ones around the best. Returns it in world space, with its knot, world tangent and alpha.
	public Vector3 FindNearestPoint(int _curve, Vector3 _p, int _iterations, ref int _kn, ref Vector3 _tangent, ref float _alpha, float _min, float _max)
	{
		MegaSpline spline = splines[_curve];
		Vector3 local = transform.InverseTransformPoint(_p);
		float end = _max >= _min ? _max : _max + 1f;
		int samples = Mathf.Max(16, Mathf.CeilToInt(spline.knots.Count * 8 * (end - _min)));
		float best = _min, bestDist = float.MaxValue, from = _min, step = (end - _min) / samples;
		int knot;
		for (int pass = 0; pass <= _iterations; ++pass)
		{
			for (int i = 0; i <= samples; ++i)
			{
				float a = Mathf.Clamp(from + step * i, _min, end);
				float d = (spline.Interp(a > 1f ? a - 1f : a, out knot) - local).sqrMagnitude;
				if (d < bestDist) { bestDist = d; best = a; }
			}
			from = best - step;
			step = step * 2f / 8f;
			samples = 8;
		}
		_alpha = spline.closed ? Mathf.Repeat(best, 1f) : (best > 1f ? best - 1f : best);
		Vector3 nearest = spline.Interp(_alpha, out _kn);
		_tangent = transform.TransformDirection(spline.Interp(_alpha + 0.001f, out knot) - spline.Interp(_alpha - 0.001f, out knot)).normalized;
		return transform.TransformPoint(nearest);
	}
}

public class MegaShapeArc : MegaShape
{
	public float durationTime;
}
