// Stand-in for NGUI's EventDelegate: a callback, or a method named on a target component (as the editor wires it).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	#region Fields
	public MonoBehaviour target;
	public string methodName = "";
	Callback m_Callback;
	#endregion

	EventDelegate() { }
	public EventDelegate(Callback call) { m_Callback = call; }

	#region Methods
	/// <summary>Calls the callback, or the parameterless method by name on the target (or, failing that, on another component of its object).</summary>
	public bool Execute()
	{
		if (m_Callback != null) { m_Callback(); return true; }
		if (target == null || string.IsNullOrEmpty(methodName)) return false;
		var candidates = new List<MonoBehaviour> { target };
		candidates.AddRange(target.GetComponents<MonoBehaviour>());
		foreach (MonoBehaviour mb in candidates)
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try { m.Invoke(mb, null); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return true;
			}
		Debug.LogWarning("EventDelegate: no method " + methodName + " on " + target.name);
		return false;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) if (del != null) del.Execute();
	}

	public static void Set(List<EventDelegate> list, Callback call)
	{
		list.Clear();
		list.Add(new EventDelegate(call));
	}
	#endregion
}
