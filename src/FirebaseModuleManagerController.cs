using System.Collections;
using Firebase.Analytics;
using Firebase.Auth;
using UnityEngine;

/// <summary>
/// Holds the game's Firebase modules: Analytic_GC logs the game's events, Authentication_GC keeps
/// the signed-in account that the cloud backup is stored under.
/// </summary>
public class FirebaseModuleManagerController : BrineZoObject
{
	public static FirebaseModuleManagerController Instance;

	public AnalyticModule Analytic_GC { get; private set; }

	public AuthenticationModule Authentication_GC { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
		Analytic_GC = new AnalyticModule();
		Authentication_GC = new AuthenticationModule();
	}

	public class AnalyticModule
	{
		public void LogEvent_EVENT_INIT_SCREEN()
		{
			LogEvent(AnalyticConstant.EVENT_INIT_SCREEN, -1);
		}

		public void LogEvent_EVENT_ADS_SHOW()
		{
			LogEvent(AnalyticConstant.EVENT_ADS_SHOW, -1);
		}

		public void LogEvent_INIT_CHEST()
		{
			LogEvent(AnalyticConstant.INIT_CHEST, -1);
		}

		public void LogEvent_EVENT_CHART_PLAY_1(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_1, 0, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_2(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_2, 1, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_3(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_3, 2, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_4(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_4, 3, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_5(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_5, 4, valueLog);
		}

		public void LogEvent_Main_Menu()
		{
			LogEvent(AnalyticConstant.Main_Menu, 5);
		}

		public void LogEvent_Play_Button()
		{
			LogEvent(AnalyticConstant.Play_Button, 6);
		}

		/// <summary>
		/// The first-play funnel is kept in the save's _isLogState: a step logged while the state
		/// equals its place moves it on. The five chart plays take it from 0 to 5, so Main_Menu
		/// (logged at 5) follows the fifth match and Play_Button (logged at 6) follows that.
		/// </summary>
		private void LogEvent(string eventName, int funnelStep, string valueLog = null)
		{
			if (valueLog == null)
			{
				FirebaseAnalytics.LogEvent(eventName);
			}
			else
			{
				FirebaseAnalytics.LogEvent(eventName, AnalyticConstant.PARAM_MODE, valueLog);
			}
			var saveGame = StartGameManager.Instance._saveGame;
			if (saveGame._isLogState == funnelStep)
			{
				saveGame._isLogState++;
			}
		}
	}

	public class AuthenticationModule
	{
		public FirebaseAuth Auth
		{
			get { return FirebaseAuth.DefaultInstance; }
		}

		/// <summary>
		/// Run as a coroutine: signs in anonymously when nobody is signed in and ends when the
		/// attempt is over; Auth.CurrentUser then tells whether it worked.
		/// </summary>
		public IEnumerator SignIn()
		{
			if (Auth.CurrentUser != null)
			{
				yield break;
			}
			var task = Auth.SignInAnonymouslyAsync();
			while (!task.IsCompleted)
			{
				yield return null;
			}
		}
	}
}
