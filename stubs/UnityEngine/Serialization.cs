// Stand-in for Unity's serializer: the defaults it gives serialized fields, the copy Instantiate makes of them,
// and the views (Resources/**/*.prefab, plain JSON) that it builds into GameObjects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	internal static class Serialization
	{
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();
		static readonly object s_Skip = new object();
		// References a view sets to null: left empty, as a field the editor saved as None.
		static readonly HashSet<(object, string)> s_LeftEmpty = new HashSet<(object, string)>();

		internal static FieldInfo[] Fields(Type type)
		{
			if (s_Fields.TryGetValue(type, out FieldInfo[] found)) return found;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))));
			return s_Fields[type] = list.ToArray();
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t != typeof(string)
				&& t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !t.IsAbstract
				&& !t.Assembly.FullName.StartsWith("System") && t.Assembly != typeof(object).Assembly
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
		}
		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		#region Defaults
		internal static void ApplyDefaults(object obj) { ApplyDefaults(obj, 0); }
		static void ApplyDefaults(object obj, int depth)
		{
			if (depth > 6) return;
			foreach (FieldInfo f in Fields(obj.GetType()))
			{
				if (f.GetValue(obj) != null || f.FieldType.IsValueType) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(obj, "");
				else if (t.IsArray) f.SetValue(obj, Array.CreateInstance(t.GetElementType(), 0));
				else if (IsList(t)) f.SetValue(obj, Activator.CreateInstance(t));
				else if (IsSerializableClass(t))
				{
					object v = Activator.CreateInstance(t, true);
					ApplyDefaults(v, depth + 1);
					f.SetValue(obj, v);
				}
			}
		}
		#endregion

		#region Copy
		internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map) { CopyFields(src, dst, map, 0); }
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
		{
			if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
			foreach (FieldInfo f in Fields(src.GetType()).Concat(EngineProperties(src.GetType())))
			{
				object v = CopyValue(f.GetValue(src), f.FieldType, map, depth);
				if (v != s_Skip) f.SetValue(dst, v);
			}
		}

		// The engine's own components keep their serialized values in properties (a clip, a size, a duration): their backing fields.
		static readonly Dictionary<Type, FieldInfo[]> s_EngineProperties = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] EngineProperties(Type type)
		{
			if (type.Assembly != typeof(Object).Assembly) return Array.Empty<FieldInfo>();
			if (s_EngineProperties.TryGetValue(type, out FieldInfo[] found)) return found;
			var list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.Name.EndsWith("k__BackingField")));
			return s_EngineProperties[type] = list.ToArray();
		}

		static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (depth > 6) return s_Skip;
			if (t.IsArray)
			{
				var src = (Array)v;
				Array arr = Array.CreateInstance(t.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
				{
					object e = CopyValue(src.GetValue(i), t.GetElementType(), map, depth + 1);
					if (e != s_Skip) arr.SetValue(e, i);
				}
				return arr;
			}
			if (IsList(t))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)v)
				{
					object e = CopyValue(item, t.GetGenericArguments()[0], map, depth + 1);
					list.Add(e == s_Skip ? null : e);
				}
				return list;
			}
			if (IsSerializableClass(t))
			{
				object copy = Activator.CreateInstance(t, true);
				CopyFields(v, copy, map, depth + 1);
				return copy;
			}
			return s_Skip;
		}
		#endregion

		#region Views
		internal static GameObject BuildView(string json, string name)
		{
			using JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
			Engine.s_BuildingAsset++;
			try
			{
				var pending = new List<(Component, JsonElement)>();
				GameObject root = BuildObject(doc.RootElement, name, null, pending);
				foreach (var (c, values) in pending) SetValues(c, values, root.transform);
				foreach (var (c, _) in pending) FillReferences(c, 0, new HashSet<Type>());
				return root;
			}
			finally { Engine.s_BuildingAsset--; s_LeftEmpty.Clear(); }
		}

		static GameObject BuildObject(JsonElement e, string name, Transform parent, List<(Component, JsonElement)> pending)
		{
			var go = new GameObject(e.TryGetProperty("name", out JsonElement n) ? n.GetString() : name);
			if (parent != null) go.transform.SetParent(parent, false);
			if (e.TryGetProperty("active", out JsonElement a)) go.m_ActiveSelf = a.GetBoolean();
			if (e.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
			if (e.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
			if (e.TryGetProperty("components", out JsonElement comps))
				foreach (JsonProperty p in comps.EnumerateObject())
				{
					Type type = FindType(p.Name) ?? throw new InvalidOperationException("view " + name + ": no component type " + p.Name);
					Component c = go.GetComponent(type) ?? go.AddComponent(type);
					pending.Add((c, p.Value));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonProperty p in children.EnumerateObject()) BuildObject(p.Value, p.Name, go.transform, pending);
			return go;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name);
				if (t != null) return t;
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (asm.IsDynamic || asm.FullName.StartsWith("System") || asm.FullName.StartsWith("Microsoft")) continue;
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(x => x != null).ToArray(); }
				Type t = types.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null) return t;
			}
			return null;
		}

		static void SetValues(object target, JsonElement values, Transform root)
		{
			if (values.ValueKind != JsonValueKind.Object) return;
			Type type = target.GetType();
			foreach (JsonProperty p in values.EnumerateObject())
			{
				FieldInfo f = null;
				for (Type t = type; t != null && f == null; t = t.BaseType)
					f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null && p.Value.ValueKind == JsonValueKind.Null) s_LeftEmpty.Add((target, f.Name));
				if (f != null) { f.SetValue(target, Convert(p.Value, f.FieldType, root, p.Name, f.GetValue(target), (target as Component)?.transform)); continue; }
				PropertyInfo prop = type.GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (prop != null && prop.CanWrite) { prop.SetValue(target, Convert(p.Value, prop.PropertyType, root, p.Name, null)); continue; }
				throw new InvalidOperationException("view: " + type.Name + " has no field " + p.Name);
			}
		}

		// A count of references makes children of the component's own object (self), named <field>_<i>.
		static object Convert(JsonElement v, Type type, Transform root, string fieldName, object current, Transform self = null)
		{
			if (v.ValueKind == JsonValueKind.Null) return null;
			if (type == typeof(string)) return v.ValueKind != JsonValueKind.String ? v.GetRawText() : v.GetString().StartsWith("$") && Host.Settings.TryGetValue(v.GetString().Substring(1), out string setting) ? setting : v.GetString();
			if (type == typeof(bool)) return v.GetBoolean();
			if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt64());
			if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(v.GetDouble(), type, CultureInfo.InvariantCulture);
			if (typeof(Object).IsAssignableFrom(type))
			{
				if (v.ValueKind != JsonValueKind.String) throw new InvalidOperationException("view: reference " + fieldName + " takes a child path");
				return Resolve(root, v.GetString(), type, fieldName);
			}
			if (type.IsArray || IsList(type))
			{
				Type elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = new List<object>();
				if (v.ValueKind == JsonValueKind.Number)
					for (int i = 0; i < v.GetInt32(); i++) items.Add(Resolve(self ?? root, fieldName + "_" + i, elem, fieldName + "_" + i));
				else
					foreach (JsonElement item in v.EnumerateArray()) items.Add(Convert(item, elem, root, fieldName, null));
				if (type.IsArray)
				{
					Array arr = Array.CreateInstance(elem, items.Count);
					for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
					return arr;
				}
				var list = (IList)Activator.CreateInstance(type);
				foreach (object item in items) list.Add(item);
				return list;
			}
			if (type.IsValueType && v.ValueKind == JsonValueKind.Array)
			{
				float[] f = v.EnumerateArray().Select(x => (float)x.GetDouble()).ToArray();
				if (type == typeof(Vector2)) return new Vector2(f[0], f[1]);
				if (type == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
				if (type == typeof(Color)) return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1f);
			}
			object obj = current ?? Activator.CreateInstance(type, true);
			SetValues(obj, v, root);
			return obj;
		}

		// A reference to a component or object is a child path; one to an asset (a clip, a texture...) is its Resources path,
		// after the asset's kind where the field names a more general one ("ProceduralMaterial:path").
		static Object Resolve(Transform root, string path, Type type, string fieldName)
		{
			if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type) && !type.IsInterface)
			{
				// "ProceduralMaterial:path" asks for an asset of a kind more exact than the field's.
				int kind = path.IndexOf(':');
				if (kind > 0) { type = FindType("UnityEngine." + path.Substring(0, kind)) ?? type; path = path.Substring(kind + 1); }
				return Resources.Load(path, type);
			}
			Transform t = path == "" || path == "." ? root : root.Find(path);
			if (t == null)
			{
				t = new GameObject(path.Split('/').Last()).transform;
				t.SetParent(root, false);
			}
			if (type == typeof(GameObject)) return t.gameObject;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return t.GetComponent(type);
			return t.GetComponent(type) ?? t.gameObject.AddComponent(type);
		}

		static void FillReferences(Component c, int depth, HashSet<Type> path)
		{
			if (depth > 3 || !path.Add(c.GetType())) return;
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				Type t = f.FieldType;
				if (f.IsDefined(typeof(HideInInspector), true) || s_LeftEmpty.Contains((c, f.Name))) continue;
				if (t != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)) continue;
				if (path.Contains(t)) continue;
				// A reference the view (or an earlier fill) set already: its own references are filled in turn.
				if (f.GetValue(c) as Object != null)
				{
					if (f.GetValue(c) is Component set && set.transform.root == c.transform.root) FillReferences(set, depth + 1, path);
					continue;
				}
				Object r = Resolve(c.transform, f.Name, t, f.Name);
				f.SetValue(c, r);
				if (r is Component rc) FillReferences(rc, depth + 1, path);
				else if (r is GameObject rg) foreach (Component gc in rg.GetComponents<Component>()) if (!(gc is Transform)) FillReferences(gc, depth + 1, path);
			}
			path.Remove(c.GetType());
		}
		#endregion
	}
}
