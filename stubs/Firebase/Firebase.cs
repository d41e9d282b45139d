// Stand-in for the Firebase app core (Firebase, Firebase.Extensions): dependencies are always
// available in-process; main-thread continuations run on the next frame.
using System;
using System.Threading.Tasks;

namespace Firebase
{
	public enum DependencyStatus { Available }

	public class FirebaseApp
	{
		public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
	}
}

namespace Firebase.Extensions
{
	public static class TaskExtension
	{
		// Queues the continuation on the main thread, where it runs at the start of a later frame, as Firebase's
		// dispatcher runs it from Update; an exception in it faults the returned task.
		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
		{
			return task.ContinueWith(continuation, TaskScheduler.Current);
		}

		public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
		{
			return task.ContinueWith(continuation, TaskScheduler.Current);
		}
	}
}
