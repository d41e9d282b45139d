// Stand-in for Unity's coroutines: Coroutine, WaitForSeconds and the stepping of IEnumerator routines (nested routines run inside their parent).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		readonly MonoBehaviour owner;
		float resumeAt;
		int frame = -1;
		Coroutine waitFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		// Runs the routine until its next wait (at most once a frame).
		internal void Resume()
		{
			if (done || frame == Time.frameCount || Time.time < resumeAt || (waitFor != null && !waitFor.done)) return;
			frame = Time.frameCount;
			waitFor = null;
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (System.Exception e)
				{
					Debug.LogException(e);
					break;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
				else if (y is Coroutine c) waitFor = c;
				return;
			}
			Stop();
		}
	}
}
