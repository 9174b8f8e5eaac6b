using System.Collections.Generic;
using UnityEngine;
using MyData.Data;
using Revolt3.Car;
using Revolt3.Library;

namespace Revolt3.Effect
{
	/// <summary>
	/// Tyre marks. Init makes a race's marks (trails); a skidding wheel draws one (Visible gives its slot), and Disable
	/// leaves it lying on the track, where it ended (spline rate). When no mark is free, the mark lying furthest behind
	/// the local player is drawn again. Release removes them all.
	/// </summary>
	public class SkidMarkMgr : Singleton<SkidMarkMgr>
	{
		private const int MAX_MARK = 64;

		private class Mark
		{
			public TrailRenderer Trail;
			public bool IsUsed;
			public bool IsDrawn;
			public float Rate;
		}

		private GameObject root_;
		private readonly List<Mark> marks_ = new List<Mark>();

		public void Init()
		{
			Release();
			root_ = new GameObject("SkidMarks");
			DontDestroyOnLoad(root_);
			for (int i = 0; i < MAX_MARK; ++i)
			{
				GameObject go = new GameObject("SkidMark");
				go.transform.parent = root_.transform;
				go.SetActive(false);
				Mark mark = new Mark();
				mark.Trail = go.AddComponent<TrailRenderer>();
				marks_.Add(mark);
			}
		}

		/// <summary> A mark drawn by _wheel at _localPos; its slot, or -1. </summary>
		public int Visible(eBodyType _bodyType, eGroundEffectType _groundType, WheelEffects.State _state, Transform _wheel, Vector3 _localPos)
		{
			int slot = GetFreeSlot();
			if (slot < 0) return -1;

			Mark mark = marks_[slot];
			mark.IsUsed = mark.IsDrawn = true;
			Transform trans = mark.Trail.transform;
			trans.name = Values.MakeString("SkidMark_", _bodyType.ToString(), "_", _groundType.ToString(), "_", _state.ToString());
			trans.parent = _wheel;
			trans.localPosition = _localPos;
			trans.localRotation = Quaternion.identity;
			mark.Trail.Clear();
			trans.gameObject.SetActive(true);
			return slot;
		}

		/// <summary> The wheel stops drawing the mark, which stays where it lies; _rate: the spline rate there. </summary>
		public void Disable(int _slot, float _rate)
		{
			if (_slot < 0 || _slot >= marks_.Count || marks_[_slot].Trail == null) return;
			Mark mark = marks_[_slot];
			mark.IsUsed = false;
			mark.Rate = _rate;
			if (root_ != null) mark.Trail.transform.parent = root_.transform;
		}

		public void Release()
		{
			for (int i = 0; i < marks_.Count; ++i)
			{
				if (marks_[i].Trail != null) Destroy(marks_[i].Trail.gameObject);
			}
			marks_.Clear();
			if (root_ != null) Destroy(root_);
			root_ = null;
		}

		private int GetFreeSlot()
		{
			float localRate = PlayerManager.Instance.LocalPlayer != null ? PlayerManager.Instance.LocalPlayer.CurRate : 0f;
			int slot = -1;
			float behind = -1f;
			for (int i = 0; i < marks_.Count; ++i)
			{
				Mark mark = marks_[i];
				if (mark.IsUsed || mark.Trail == null) continue;
				if (!mark.IsDrawn) return i;
				float rate = Mathf.Repeat(localRate - mark.Rate, 1f);
				if (rate > behind)
				{
					behind = rate;
					slot = i;
				}
			}
			return slot;
		}
	}
}
