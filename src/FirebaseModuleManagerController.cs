using System.Collections;
using Firebase.Analytics;
using Firebase.Auth;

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
			LogEvent(AnalyticConstant.EVENT_INIT_SCREEN);
		}

		public void LogEvent_EVENT_ADS_SHOW()
		{
			LogEvent(AnalyticConstant.EVENT_ADS_SHOW);
		}

		public void LogEvent_INIT_CHEST()
		{
			LogEvent(AnalyticConstant.INIT_CHEST);
		}

		public void LogEvent_EVENT_CHART_PLAY_1(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_1, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_2(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_2, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_3(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_3, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_4(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_4, valueLog);
		}

		public void LogEvent_EVENT_CHART_PLAY_5(string valueLog)
		{
			LogEvent(AnalyticConstant.EVENT_CHART_PLAY_5, valueLog);
		}

		public void LogEvent_Main_Menu()
		{
			LogEvent(AnalyticConstant.Main_Menu);
		}

		public void LogEvent_Play_Button()
		{
			LogEvent(AnalyticConstant.Play_Button);
		}

		private void LogEvent(string eventName, string valueLog = null)
		{
			if (valueLog == null)
			{
				FirebaseAnalytics.LogEvent(eventName);
			}
			else
			{
				FirebaseAnalytics.LogEvent(eventName, AnalyticConstant.PARAM_MODE, valueLog);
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
