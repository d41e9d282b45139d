// Stand-in for Unity's GameObject, Component, MonoBehaviour and ScriptableObject (hierarchy, components, activation, lifecycle).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool lenient, active = true;
		internal int depth;

		public string tag { get; set; } = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			lenient = UnityHost.building;
			Attach(lenient ? new RectTransform() : new Transform());
			UnityHost.objects.Add(this);
		}

		internal GameObject(Transform t, string name)
		{
			this.name = name;
			Attach(t);
			UnityHost.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool CompareTag(string t) { return tag == t; }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) UnityHost.ActivationChanged(this, !was);
		}

		// A blank object as a loaded scene has it: it grows the components and children asked of it.
		internal static GameObject Placeholder(string name, int depth)
		{
			return new GameObject(new RectTransform(), name) { lenient = true, depth = depth };
		}

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); UnityHost.components.Add(c); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			UnityHost.Added(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			Component c = components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.destroyed);
			// Unlike Unity, which returns null for a missing component, an object made while a
			// scene is being built (or a placeholder) creates any missing concrete component,
			// fills it and returns it.
			if (c != null || !lenient || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type) || typeof(Transform).IsAssignableFrom(type)) return c;
			c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Placeholders.Fill(c, depth);
			UnityHost.Added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		/// <summary>
		/// An unknown tag gives an empty array here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return UnityHost.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) { return UnityHost.StartCoroutine(this, routine); }

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }

		public void StopAllCoroutines() { coroutines.ToList().ForEach(c => c.Stop()); }
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance(type, true);
			o.name = type.Name;
			return o;
		}
	}
}
