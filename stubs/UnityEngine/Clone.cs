// Stand-in for Unity's serialization side: Instantiate's deep copy of a hierarchy and the scene loader's blank placeholders for empty Inspector fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject) };

		internal static bool IsStub(Type t) { return t.Assembly == typeof(Object).Assembly; }

		// What Unity saves for a field of a game script: public, of a type it can save.
		internal static bool Serialized(FieldInfo f)
		{
			// Private fields marked [SerializeField], which Unity saves, do not count here, so a
			// clone keeps their constructor values for them and Placeholders.Fill skips them.
			return !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && f.IsPublic && Savable(f.FieldType);
		}

		static bool Savable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Savable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Savable(t.GetGenericArguments()[0]);
			if ((t.Namespace ?? "").StartsWith("System") || typeof(Delegate).IsAssignableFrom(t)) return false;
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute));
		}

		// Made as Unity's loader makes it: through the parameterless constructor when there is one.
		internal static object New(Type t)
		{
			return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
		}

		internal static Object Clone(Object original, Transform parent, bool worldStays, Tuple<Vector3, Quaternion> at)
		{
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			if (!(original is GameObject) && !(original is Component))
			{
				var copy = (Object)New(original.GetType());
				CopyFields(original, copy, map);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			GameObject root = Tree(src, map);
			foreach (var pair in map.ToList())
				if (pair.Key is Component c) CopyFields(c, pair.Value, map);
			root.name = src.name + "(Clone)";
			Transform t = root.transform;
			t._parent = src.transform._parent;
			t.Reparent(parent, worldStays || (parent == null && at == null));
			if (at != null)
			{
				t.position = at.Item1;
				t.rotation = at.Item2;
			}
			if (!UnityHost.building && root.activeInHierarchy) UnityHost.ActivationChanged(root, true);
			return (Object)map[original];
		}

		static GameObject Tree(GameObject src, Dictionary<object, object> map)
		{
			var t = (Transform)Activator.CreateInstance(src.transform.GetType(), true);
			var dst = new GameObject(t, src.name) { tag = src.tag, lenient = src.lenient, active = src.activeSelf };
			map[src] = dst;
			map[src.transform] = t;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			foreach (Component c in src.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				dst.Attach(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children)
			{
				Transform ct = Tree(child.gameObject, map).transform;
				ct._parent = t;
				t.children.Add(ct);
			}
			return dst;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				if (engineBases.Contains(t)) continue;
				bool stub = IsStub(t);
				foreach (FieldInfo f in t.GetFields(Fields))
					if (stub || Serialized(f)) f.SetValue(to, Copy(f.GetValue(from), map));
			}
		}

		static object Copy(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out object mapped)) return mapped;
			Type t = v.GetType();
			// A struct is handed over as it is, so a list or class held inside it stays shared
			// with the original, whereas Unity's Instantiate gives the clone its own copies.
			if (v is Object || t.IsValueType || v is string || v is Delegate) return v;
			if (v is Array a)
			{
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map), i);
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (object o in (IList)v) n.Add(Copy(o, map));
				return n;
			}
			if (!Savable(t)) return v;
			object c = New(t);
			// Recording the copy makes two fields that point at one saved class instance share one
			// copy in the clone, whereas Unity, without [SerializeReference], gives each field its
			// own instance.
			map[v] = c;
			CopyFields(v, c, map);
			return c;
		}
	}

	internal static class Placeholders
	{
		// Fills a game script's empty Inspector fields (or a nested saved class's) as a loaded scene has them.
		internal static void Fill(object c, int depth)
		{
			if (depth > 3) return;
			for (Type t = c.GetType(); t != null && !Cloner.IsStub(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Cloner.Serialized(f) && f.GetValue(c) == null) f.SetValue(c, Make(f.FieldType, f.Name, depth));
		}

		// A scene never holds null here: text is "", a list or array is empty (the game's code fills every one it uses),
		// a saved class is a new instance, an asset is a blank one, a component sits on a blank GameObject.
		static object Make(Type t, string name, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (t.IsAbstract || t.IsInterface) return null;
			if (typeof(ScriptableObject).IsAssignableFrom(t)) return ScriptableObject.CreateInstance(t);
			if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject) || t == typeof(Object))
			{
				GameObject g = GameObject.Placeholder(name, depth + 1);
				return typeof(Component).IsAssignableFrom(t) ? g.GetComponent(t) : g;
			}
			object made = Cloner.New(t);
			if (made is Object asset) asset.name = name;
			else Fill(made, depth + 1);
			return made;
		}
	}
}
