// Stand-in for Unity Ads (UnityEngine.Advertisements): every placement is loaded once Initialize has
// been called; a shown ad (nothing is drawn) reports ShowResult.Finished through ShowOptions.resultCallback
// on a later frame. Showing before Initialize reports Failed the same way.
using System;
using System.Collections;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool isInitialized;

		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
		}

		public static bool IsReady() { return isInitialized; }
		public static bool IsReady(string placementId) { return isInitialized; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			ShowResult result = IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("Advertisement " + placementId + ": " + result);
			if (showOptions != null && showOptions.resultCallback != null) LaterFrame.Run(() => showOptions.resultCallback(result));
		}
	}

	// A hidden object whose coroutines deliver stand-in callbacks (ads and purchases) on the next frame;
	// made again if the host destroyed or dropped it (UnityHost.Reset).
	internal class LaterFrame : MonoBehaviour
	{
		static LaterFrame runner;

		internal static void Run(Action action)
		{
			if (runner == null || !UnityHost.AllComponents().Contains(runner))
			{
				var go = new GameObject("StandInCallbacks");
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<LaterFrame>();
			}
			runner.StartCoroutine(Next(action));
		}

		static IEnumerator Next(Action action)
		{
			int frame = Time.frameCount;
			while (Time.frameCount <= frame) yield return null;
			action();
		}
	}
}
