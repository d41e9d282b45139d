// Stand-in for More Effective Coroutines (namespace MEC): a small working replacement. Runs
// IEnumerator<float> coroutines each frame; a yielded value is the local time to resume at
// (Timing.WaitForSeconds(s) = now + s; 0 = next frame). A hidden runner object, made on first use,
// drives them from the frame loop. Handles can be killed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MEC
{
	public struct CoroutineHandle
	{
		internal int id;
	}

	public static class Timing
	{
		sealed class Routine
		{
			public int id;
			public IEnumerator<float> e;
			public float resumeAt;
		}

		sealed class Runner : MonoBehaviour
		{
			void Update() { Tick(Time.deltaTime); }
		}

		static readonly List<Routine> routines = new List<Routine>();
		static Runner runner;
		static int lastId;

		static float localTime;

		public static float WaitForSeconds(float waitTime) { return localTime + waitTime; }

		public static CoroutineHandle RunCoroutine(IEnumerator<float> coroutine)
		{
			// Made on first use; made again (forgetting old routines) once UnityHost.Reset has dropped it.
			if (runner == null || UnityHost.Find<Runner>() != runner)
			{
				routines.Clear();
				localTime = 0f;
				var go = new GameObject("~MEC");
				UnityEngine.Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<Runner>();
			}
			var r = new Routine { id = ++lastId, e = coroutine };
			routines.Add(r);
			Advance(r);
			return new CoroutineHandle { id = r.id };
		}

		public static int KillCoroutines(CoroutineHandle handle)
		{
			return routines.RemoveAll(r => r.id == handle.id);
		}

		// Runs the routine to its next yield; drops it when it ends or throws.
		static void Advance(Routine r)
		{
			bool more;
			try { more = r.e.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (more) r.resumeAt = float.IsNaN(r.e.Current) ? 0f : r.e.Current;
			else routines.Remove(r);
		}

		static void Tick(float dt)
		{
			localTime += dt;
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && localTime >= r.resumeAt) Advance(r);
		}
	}
}
