// Stand-in for the Unity player loop: UnityHost builds a scene, fills empty Inspector fields with placeholders, runs frames
// (Start, Update, coroutines, triggers, destroys) and feeds input and pause.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class UnityHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static bool building;
		static readonly List<Component> toStart = new List<Component>();
		static readonly List<Tuple<Object, double>> toDestroy = new List<Tuple<Object, double>>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double time;

		public static void Reset()
		{
			// The old scene's objects read as destroyed (== null), so singletons of the next scene claim their place.
			foreach (Object o in objects.Concat<Object>(components)) o.destroyed = true;
			objects.Clear();
			components.Clear();
			toStart.Clear();
			toDestroy.Clear();
			pressed.Clear();
			touching.Clear();
			Input.down.Clear();
			building = false;
			time = 0;
			Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Time.frameCount = 0;
		}

		public static void BeginScene() { building = true; }

		public static void EndScene() { OnMainThread(EndSceneNow); }

		static void EndSceneNow()
		{
			for (int i = 0; i < components.Count; i++) Placeholders.Fill(components[i], components[i].gameObject.depth);
			building = false;
			foreach (GameObject g in objects.ToList()) if (g.activeInHierarchy) Activate(g.components);
		}

		public static void Step() { OnMainThread(StepNow); }

		static void StepNow()
		{
			mainThread.RunQueued();
			// Each frame advances time by exactly 1/targetFrameRate (1/30 when the rate is not
			// positive), not by real elapsed time as in Unity, so deltaTime and unscaledDeltaTime
			// are always equal here.
			float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Input.down.UnionWith(pressed);
			pressed.Clear();
			Time.unscaledDeltaTime = step;
			Time.deltaTime = step;
			time += step;
			Time.time = (float)time;
			Time.frameCount++;
			RunStarts();
			// Only Update is sent each frame; FixedUpdate and LateUpdate, which Unity also calls,
			// never run here.
			Broadcast("Update");
			foreach (MonoBehaviour m in Live().OfType<MonoBehaviour>().ToList())
				if (m.coroutines.Count > 0) foreach (Coroutine co in m.coroutines.ToList()) co.Resume();
			Triggers();
			foreach (var d in toDestroy.Where(d => d.Item2 <= time).ToList())
			{
				toDestroy.Remove(d);
				if (d.Item1) DestroyNow(d.Item1);
			}
			Input.down.Clear();
		}

		public static void Run(float seconds)
		{
			double end = time + seconds - 1e-6;
			while (time < end) Step();
		}

		public static void PressKey(KeyCode k) { pressed.Add(k); }

		public static void SetPause(bool paused) { OnMainThread(() => PauseNow(paused)); }

		static void PauseNow(bool paused)
		{
			foreach (Component c in Live().Where(c => c.awoken && c.gameObject.activeInHierarchy).ToList())
				Call(c, "OnApplicationPause", paused);
		}

		/// <summary>
		/// Runs the action as Unity runs game code, on its main thread: a task continuation that the game
		/// schedules there (ContinueWith) runs at the start of the next frame, not on a pool thread.
		/// </summary>
		public static void OnMainThread(Action action)
		{
			var task = new Task(action);
			task.RunSynchronously(mainThread);
			if (task.IsFaulted) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(task.Exception.InnerException).Throw();
		}

		static readonly MainThreadScheduler mainThread = new MainThreadScheduler();

		sealed class MainThreadScheduler : TaskScheduler
		{
			readonly List<Task> queued = new List<Task>();
			protected override void QueueTask(Task task) { lock (queued) queued.Add(task); }
			protected override bool TryExecuteTaskInline(Task task, bool wasQueued) { return TryExecuteTask(task); }
			protected override IEnumerable<Task> GetScheduledTasks() { lock (queued) return queued.ToList(); }
			public void RunQueued()
			{
				Task[] due;
				lock (queued) { due = queued.ToArray(); queued.Clear(); }
				foreach (Task t in due) TryExecuteTask(t);
			}
		}

		public static IEnumerable<Component> AllComponents() { return Live().ToList(); }

		public static T Find<T>() { return Live().OfType<T>().FirstOrDefault(); }

		static IEnumerable<Component> Live() { return components.Where(c => !c.destroyed); }

		// Lifecycle -------------------------------------------------------------------------------------------

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null) return;
			object result;
			try
			{
				result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return;
			}
			if (result is IEnumerator routine && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) StartCoroutine(mb, routine);
		}

		static void Broadcast(string name)
		{
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour b && Method(b.GetType(), name) != null && !b.destroyed && b.started && b.gameObject.activeInHierarchy) Call(b, name);
		}

		static void RunStarts()
		{
			foreach (Component c in toStart.ToList())
			{
				if (c is MonoBehaviour b && !b.destroyed && !b.gameObject.activeInHierarchy) continue;
				toStart.Remove(c);
				c.started = true;
				if (!c.destroyed) Call(c, "Start");
			}
		}

		static void Activate(IEnumerable<Component> list)
		{
			foreach (Component c in list.ToList())
			{
				if (c.destroyed) continue;
				if (!c.awoken)
				{
					c.awoken = true;
					toStart.Add(c);
					Call(c, "Awake");
				}
			}
		}

		internal static void Added(Component c)
		{
			if (!building && c.gameObject.activeInHierarchy) Activate(new[] { c });
		}

		/// <summary>
		/// OnEnable and OnDisable are never called here on a change of activation, unlike Unity;
		/// only Awake and the stopping of coroutines happen.
		/// </summary>
		internal static void ActivationChanged(GameObject g, bool nowActive)
		{
			if (building) return;
			foreach (Transform t in g.transform.Walk().ToList())
			{
				GameObject o = t.gameObject;
				if (nowActive && o.activeInHierarchy) Activate(o.components);
				if (!nowActive)
					foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToList()) m.StopAllCoroutines();
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(owner, routine);
			owner.coroutines.Add(co);
			co.Resume();
			return co;
		}

		internal static void ScheduleDestroy(Object o, float delay) { toDestroy.Add(Tuple.Create(o, time + delay)); }

		internal static void DestroyNow(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform t in g.transform.Walk().Reverse().ToList())
					foreach (Component c in t.gameObject.components.ToList()) Remove(c);
				foreach (Transform t in g.transform.Walk().ToList()) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
				if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
			}
			else if (o is Transform t) DestroyNow(t.gameObject);
			else if (o is Component c) Remove(c);
			o.destroyed = true;
		}

		static void Remove(Component c)
		{
			if (c is MonoBehaviour m) m.StopAllCoroutines();
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
			components.Remove(c);
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}

		// 2D triggers -------------------------------------------------------------------------------------------

		static void Triggers()
		{
			List<Collider2D> cols = components.OfType<Collider2D>().Where(c => c.gameObject.activeInHierarchy).ToList();
			var now = new HashSet<Tuple<Collider2D, Collider2D>>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D a = cols[i], b = cols[j];
					if (!(a.isTrigger || b.isTrigger) || !Overlap(a, b)) continue;
					now.Add(Tuple.Create(a, b));
				}
			// From the second frame of an overlap on (the first would be OnTriggerEnter2D, which the game does not handle).
			foreach (var p in now)
				if (touching.Contains(p)) Send(p.Item1, p.Item2, "OnTriggerStay2D");
			// Pairs are found by comparing boxes, with no Rigidbody2D needed as Unity requires,
			// and no OnTriggerExit2D is sent when a pair parts, unlike Unity.
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(Collider2D a, Collider2D b, string msg)
		{
			foreach (Component c in a.gameObject.components.ToList()) Call(c, msg, b);
			foreach (Component c in b.gameObject.components.ToList()) Call(c, msg, a);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 pa = a.transform.position, pb = b.transform.position;
			Vector2 ea = a.Extents, eb = b.Extents;
			return Mathf.Abs(pa.x - pb.x) <= ea.x + eb.x && Mathf.Abs(pa.y - pb.y) <= ea.y + eb.y;
		}
	}
}
