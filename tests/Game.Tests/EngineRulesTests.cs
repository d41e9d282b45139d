/*
 * Checks rules of the game's base classes on the UnityHost frame loop without building the whole
 * game: which instance a singleton keeps, off-screen update throttling, delayed calls and the
 * loading spinner. Most tests call UnityHost.Reset first, so no object from another test is alive.
 * Objects made between BeginScene and EndScene are set against ones added after it, and Step or
 * Run lets them start.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules of the game's own base classes that the whole game rests on, run by the frame loop.
/// </summary>
public class EngineRulesTests : GameTest
{
	/// <summary>
	/// Exists only to make the protected throttle check callable from the test, with and without a
	/// camera.
	/// </summary>
	class Throttled : BrineZoObject
	{
		public bool Check(float dt, ref float outDt)
		{
			return CheckRunningLimitFPSAvailable(dt, ref outDt);
		}

		public bool CheckOnScreen(float dt, ref float outDt, Camera camera)
		{
			return CheckRunningLimitFPSAvailable(dt, ref outDt, camera);
		}
	}

	[Fact]
	public void FirstInstanceKeepsTheSingletonAndDuplicatesSurviveUnlessDeleted()
	{
		// The static Instance fields are cleared by hand along with the host reset, so the first
		// new object becomes the instance.
		UnityHost.Reset();
		GameObjectHelper.Instance = null;
		MusicGameController.Instance = null;
		StartGameManager.Instance = null;
		MusicClipDefines.Instance = null;
		UnityHost.BeginScene();
		GameObjectHelper first = new GameObject("A").AddComponent<GameObjectHelper>();
		UnityHost.EndScene();
		// Created after EndScene, B is the duplicate; the Step lets both start, GameObjectHelper
		// keeps A, and B stays alive.
		GameObjectHelper second = new GameObject("B").AddComponent<GameObjectHelper>();
		UnityHost.Step();
		Assert.Same(first, GameObjectHelper.Instance);
		Assert.True(second != null);

		// MusicGameController asks for duplicates to be deleted.
		UnityHost.BeginScene();
		new GameObject("StartGameManager").AddComponent<StartGameManager>();
		new GameObject("MusicClipDefines").AddComponent<MusicClipDefines>();
		MusicGameController music = new GameObject("M1").AddComponent<MusicGameController>();
		UnityHost.EndScene();
		// This copy is destroyed during the Step, so it compares equal to null.
		MusicGameController copy = new GameObject("M2").AddComponent<MusicGameController>();
		UnityHost.Step();
		Assert.Same(music, MusicGameController.Instance);
		Assert.True(copy == null);
	}

	[Fact]
	public void OffScreenUpdatesAreThrottledToTheLimitFps()
	{
		UnityHost.Reset();
		Throttled bug = new GameObject("Bug").AddComponent<Throttled>();
		float dt = 0f;
		int runs = 0;
		// Sixty frames of 1/60 s make one second with no camera; five runs mean one update every
		// 0.2 s, and dt carries the 0.2 s gathered since the previous run.
		for (int i = 0; i < 60; i++)
		{
			if (bug.Check(1f / 60f, ref dt))
			{
				runs++;
			}
		}
		Assert.Equal(5, runs);
		Assert.InRange(dt, 0.19f, 0.21f);

		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.orthographicSize = 10f;
		camera.transform.position = new Vector3(0f, 0f, -10f);
		float onScreen = 0f;
		// The camera sits at the origin with half-height 10, so the bug at the origin is on
		// screen, runs on every call and gets the frame's 0.05 s unchanged.
		Assert.True(bug.CheckOnScreen(0.05f, ref onScreen, camera));
		Assert.Equal(0.05f, onScreen);
		// At x = 1000 the bug is far out of view, so the same 0.05 s frame is held back.
		bug.transform.position = new Vector3(1000f, 0f, 0f);
		Assert.False(bug.CheckOnScreen(0.05f, ref onScreen, camera));
	}

	[Fact]
	public void DelaysRunOnTheFrameLoop()
	{
		UnityHost.Reset();
		GameObjectHelper helper = new GameObject("Helper").AddComponent<GameObjectHelper>();
		int core = 0, mec = 0;
		// A 0.5 s Unity coroutine and a 1 s MEC coroutine run side by side: after 0.4 s neither
		// has fired, after 0.6 s only the first, after 1.1 s both, each once.
		helper.StartCoroutine(helper.DelayMethodCore(0.5f, () => core++));
		MEC.Timing.RunCoroutine(helper.DelayMethodCoro_Float(1f, () => mec++));
		UnityHost.Run(0.4f);
		Assert.Equal(0, core);
		UnityHost.Run(0.2f);
		Assert.Equal(1, core);
		Assert.Equal(0, mec);
		UnityHost.Run(0.5f);
		Assert.Equal(1, mec);
		Assert.Equal(1, core);
	}

	[Fact]
	public void LoadingWaitingIgnoresAStartWhileShownAndAnEndWhileDone()
	{
		// The spinner is ended without having started, and it counts as done and not playing.
		UnityHost.Reset();
		UnityHost.BeginScene();
		LoadingWaiting waiting = new GameObject("Waiting").AddComponent<LoadingWaiting>();
		UnityHost.EndScene();
		UnityHost.Step();
		waiting.EndWaiting();
		Assert.True(waiting._done);
		Assert.False(waiting._playing);

		waiting.StartWaiting();
		Assert.True(waiting._canvasWaiting.gameObject.activeSelf);
		// 0.6 s finishes the show animation; a second start while the canvas is up does not play
		// it again.
		UnityHost.Run(0.6f);
		Assert.False(waiting._playing);
		waiting.StartWaiting();
		Assert.False(waiting._playing);

		// Ending it once it is shown fades it out within 0.6 s to alpha 0 and hides the canvas.
		waiting.EndWaiting();
		UnityHost.Run(0.6f);
		Assert.True(waiting._done);
		Assert.False(waiting._canvasWaiting.gameObject.activeSelf);
		Assert.Equal(0f, waiting._canvasWaiting.alpha);
	}
}
