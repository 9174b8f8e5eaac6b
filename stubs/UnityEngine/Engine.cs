// Stand-in for Unity's player loop: the scene's objects, the lifecycle messages found by name, coroutines,
// Invoke, delayed destruction and Instantiate. Host (Host.cs) drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> s_Roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly List<(float time, Action action)> s_Timed = new List<(float, Action)>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int s_BuildingAsset;

		class InvokeEntry { public MonoBehaviour owner; public string method; public float time; public float repeat; }

		internal static void Reset()
		{
			foreach (GameObject go in s_Roots.ToArray()) DestroyNow(go);
			s_Roots.Clear(); s_Behaviours.Clear(); s_PendingDestroy.Clear(); s_Timed.Clear(); s_Invokes.Clear();
			Physics.Reset();
		}

		internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject root in s_Roots.ToArray())
				foreach (Transform t in root.transform.Walk(true))
					if (!t.gameObject.m_Destroyed) yield return t.gameObject;
		}

		#region Lifecycle
		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour mb && !c.gameObject.m_IsAsset)
			{
				s_Behaviours.Add(mb);
				if (c.gameObject.activeInHierarchy) Wake(mb);
			}
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Invoke(mb, "Awake", null, false);
			}
			if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, "OnEnable", null, false);
		}

		internal static void ActiveChanged(GameObject go, bool now)
		{
			if (go.m_IsAsset) return;
			foreach (Transform t in go.transform.Walk(true).ToList())
			{
				if (t != go.transform && !t.gameObject.m_ActiveSelf) continue;
				if (t != go.transform && !IsUnder(t, go)) continue;
				foreach (MonoBehaviour mb in t.gameObject.m_Components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.m_Destroyed) continue;
					if (now) Wake(mb);
					else
					{
						if (mb.m_Enabled) Invoke(mb, "OnDisable", null, false);
						mb.StopAllCoroutines();
					}
				}
			}
		}
		static bool IsUnder(Transform t, GameObject top)
		{
			for (Transform p = t.parent; p != null && p != top.transform; p = p.parent) if (!p.gameObject.m_ActiveSelf) return false;
			return true;
		}

		internal static void EnabledChanged(Behaviour b, bool now)
		{
			if (b is MonoBehaviour mb && !b.gameObject.m_IsAsset)
			{
				if (now) Wake(mb);
				else Invoke(mb, "OnDisable", null, false);
			}
		}

		internal static void MarkDestroy(Object obj) { if (!s_PendingDestroy.Contains(obj)) s_PendingDestroy.Add(obj); }

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToList()) if (!(c is Transform)) DestroyComponent(c);
				go.m_Destroyed = true;
				go.transform.m_Destroyed = true;
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
				s_Roots.Remove(go);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component comp)
			{
				DestroyComponent(comp);
				comp.gameObject?.m_Components.Remove(comp);
			}
			else obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.isActiveAndEnabled && mb.m_Awoken) Invoke(mb, "OnDisable", null, false);
				if (mb.m_Awoken) Invoke(mb, "OnDestroy", null, false);
				mb.StopAllCoroutines();
				CancelInvoke(mb, null);
				s_Behaviours.Remove(mb);
			}
			c.m_Destroyed = true;
		}
		#endregion

		#region Frame
		internal static void Frame()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Started || mb.m_Destroyed || !mb.isActiveAndEnabled) continue;
				mb.m_Started = true;
				if (Invoke(mb, "Start", null, false) is IEnumerator routine) StartCoroutine(mb, routine, "Start");
			}
			foreach (var timed in s_Timed.Where(x => x.time <= Time.time).ToList())
			{
				s_Timed.Remove(timed);
				timed.action();
			}
			foreach (InvokeEntry e in s_Invokes.Where(x => x.time <= Time.time).ToList())
			{
				if (e.repeat >= 0f) e.time += Mathf.Max(e.repeat, Time.deltaTime); else s_Invokes.Remove(e);
				if (e.owner) Invoke(e.owner, e.method, null, false);
			}
			Broadcast("FixedUpdate");
			Physics.ReportTriggers();
			Resume(w => w is WaitForFixedUpdate);
			Broadcast("Update");
			Resume(w => !(w is WaitForEndOfFrame || w is WaitForFixedUpdate));
			Broadcast("LateUpdate");
			Resume(w => w is WaitForEndOfFrame);
			while (s_PendingDestroy.Count > 0)
			{
				Object[] batch = s_PendingDestroy.ToArray();
				s_PendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled) Invoke(mb, message, null, false);
		}

		internal static void Schedule(float delay, Action action) { s_Timed.Add((Time.time + delay, action)); }
		#endregion

		#region Messages
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return s_Methods[(type, name)] = found;
		}

		internal static object Invoke(MonoBehaviour target, string name, object arg, bool isMessage)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
			try
			{
				object result = m.Invoke(target, args);
				if (isMessage && result is IEnumerator routine && target.isActiveAndEnabled) StartCoroutine(target, routine, name);
				return result;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target); }
			catch (ArgumentException e) { Debug.LogException(e, target); }
			return null;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { s_Invokes.RemoveAll(e => e.owner == owner && (method == null || e.method == method)); }
		#endregion

		#region Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(owner, routine, methodName);
			owner.m_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e, co.m_Owner);
					co.Stop();
					return;
				}
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { co.Stop(); return; }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
				co.m_Wait = current;
				co.m_WaitUntil = current is WaitForSeconds w ? Time.time + w.m_Seconds : Time.frameCount;
				return;
			}
		}

		static void Resume(Func<object, bool> phase)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				foreach (Coroutine co in mb.m_Coroutines.ToArray())
				{
					if (co.m_Done || !phase(co.m_Wait) || !Ready(co)) continue;
					Advance(co);
				}
			}
		}

		static bool Ready(Coroutine co)
		{
			switch (co.m_Wait)
			{
				case WaitForSeconds _: return Time.time >= co.m_WaitUntil - 0.0001f;
				case WaitForEndOfFrame _: return true;
				case Coroutine other: return other.m_Done;
				case AsyncOperation op: return op.IsDone();
				default: return Time.frameCount > co.m_WaitUntil;
			}
		}
		#endregion

		#region Instantiate
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation, bool worldStays)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return CloneAsset(original);

			var map = new Dictionary<Object, Object>();
			s_BuildingAsset++;
			GameObject copy;
			try { copy = CloneTree(source, map); }
			finally { s_BuildingAsset--; }
			foreach (var pair in map.ToList())
				if (pair.Key is Component src && !(src is Transform)) Serialization.CopyFields(src, (Component)pair.Value, map);

			copy.name = source.name + "(Clone)";
			SetAssetState(copy.transform, false);
			AddRoot(copy);
			if (parent != null) copy.transform.SetParent(parent, worldStays);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (Component c in copy.GetComponentsInChildren<Component>(true)) if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
			if (copy.activeInHierarchy) ActiveChanged(copy, true);
			return map[original];
		}

		static void SetAssetState(Transform t, bool asset)
		{
			t.gameObject.m_IsAsset = asset;
			foreach (Transform c in t.m_Children) SetAssetState(c, asset);
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.m_ActiveSelf = src.m_ActiveSelf;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component nc = NewComponent(c.GetType(), go);
				go.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in src.transform.m_Children)
			{
				if (child.m_Destroyed) continue;
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.m_Parent = go.transform;
				go.transform.m_Children.Add(cc.transform);
			}
			return go;
		}

		/// <summary>Unity binds a component to its object before its constructor runs.</summary>
		internal static Component NewComponent(Type type, GameObject go)
		{
			var c = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
			c.m_GameObject = go;
			type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(c, null);
			return c;
		}

		static Object CloneAsset(Object original)
		{
			var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			copy.m_Id = Object.NewId();
			copy.name = original.name + "(Clone)";
			return copy;
		}
		#endregion
	}
}
