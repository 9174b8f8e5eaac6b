using System;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Library
{
	/// <summary>
	/// Pool of reusable objects: _count made at once, _expandCount more each time it runs dry (if _expandable).
	/// </summary>
	public class MemoryPool<T> : IDisposable where T : class, new()
	{
		private readonly List<T> items_ = new List<T>();
		private readonly Stack<T> free_ = new Stack<T>();
		private readonly bool expandable_;
		private readonly int expandCount_;

		public MemoryPool(int _count, bool _expandable, int _expandCount)
		{
			expandable_ = _expandable;
			expandCount_ = Mathf.Max(1, _expandCount);
			Create(_count);
		}

		private void Create(int _count)
		{
			for (int i = 0; i < _count; ++i)
			{
				T item = new T();
				items_.Add(item);
				free_.Push(item);
			}
		}

		public T Get()
		{
			if (free_.Count == 0)
			{
				if (!expandable_) return null;
				Create(expandCount_);
			}
			return free_.Pop();
		}

		public void Release(T _item)
		{
			if (_item != null && items_.Contains(_item) && !free_.Contains(_item))
				free_.Push(_item);
		}

		/// <summary> Every object of the pool, in use or not. </summary>
		public T[] ToArray()
		{
			return items_.ToArray();
		}

		public void Dispose()
		{
			items_.Clear();
			free_.Clear();
		}
	}

	/// <summary>
	/// Pool of inactive copies of a GameObject kept under a parent object.
	/// Get hands out an inactive copy (the caller activates it); Release deactivates it and takes it back.
	/// </summary>
	public class MemoryPoolForGameObject
	{
		private readonly GameObject original_;
		private readonly GameObject parent_;
		private readonly List<GameObject> items_ = new List<GameObject>();
		private readonly Stack<GameObject> free_ = new Stack<GameObject>();
		private readonly int expandCount_;
		private readonly bool expandable_;

		public MemoryPoolForGameObject(GameObject _original, int _count, GameObject _parent, int _expandCount, bool _expandable)
		{
			original_ = _original;
			parent_ = _parent;
			expandCount_ = Mathf.Max(1, _expandCount);
			expandable_ = _expandable;
			Create(_count);
		}

		private void Create(int _count)
		{
			if (original_ == null) return;
			for (int i = 0; i < _count; ++i)
			{
				GameObject go = UnityEngine.Object.Instantiate(original_);
				go.name = original_.name;
				go.SetActive(false);
				if (parent_ != null) go.transform.SetParent(parent_.transform, false);
				items_.Add(go);
				free_.Push(go);
			}
		}

		public GameObject Get()
		{
			while (free_.Count > 0)
			{
				GameObject go = free_.Pop();
				if (go != null) return go;
				items_.Remove(go);
			}
			if (!expandable_) return null;
			Create(expandCount_);
			return free_.Count > 0 ? free_.Pop() : null;
		}

		public void Release(GameObject _go)
		{
			if (_go == null || !items_.Contains(_go) || free_.Contains(_go)) return;
			_go.SetActive(false);
			if (parent_ != null) _go.transform.SetParent(parent_.transform, false);
			free_.Push(_go);
		}

		/// <summary> Destroys every copy; the pool is empty afterwards. </summary>
		public void ReleaseAll()
		{
			for (int i = 0; i < items_.Count; ++i)
			{
				if (items_[i] != null) UnityEngine.Object.Destroy(items_[i]);
			}
			items_.Clear();
			free_.Clear();
		}
	}
}
