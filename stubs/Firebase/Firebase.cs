// Stand-in for the Firebase app core (Firebase, Firebase.Extensions): dependencies are always
// available in-process; stand-in tasks complete at once, so main-thread continuations run inline.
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
		// Runs the continuation on the calling (main) thread; an exception in it faults the returned task, as an async continuation would.
		static Task Run(Action a)
		{
			try { a(); return Task.CompletedTask; }
			catch (Exception e) { return Task.FromException(e); }
		}

		public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
		{
			if (!task.IsCompleted) ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
			return Run(() => continuation(task));
		}

		public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
		{
			if (!task.IsCompleted) ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
			return Run(() => continuation(task));
		}
	}
}
