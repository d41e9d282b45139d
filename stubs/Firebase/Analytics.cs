// Stand-in for Firebase Analytics (Firebase.Analytics): each event or user property is written to
// the log ("Analytics <name> key=value ...") instead of being sent.
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
	public class Parameter
	{
		internal readonly string Text;
		public Parameter(string parameterName, string parameterValue) { Text = parameterName + "=" + parameterValue; }
		public Parameter(string parameterName, long parameterValue) { Text = parameterName + "=" + parameterValue; }
		public Parameter(string parameterName, double parameterValue) { Text = parameterName + "=" + parameterValue.ToString(CultureInfo.InvariantCulture); }
	}

	public static class FirebaseAnalytics
	{
		public static void LogEvent(string name, params Parameter[] parameters)
		{
			Debug.Log(string.Join(" ", new[] { "Analytics", name }.Concat(parameters.Select(p => p.Text))));
		}

		public static void LogEvent(string name, string parameterName, string parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
		public static void LogEvent(string name, string parameterName, long parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
		public static void LogEvent(string name, string parameterName, double parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }

		public static void SetUserProperty(string name, string property) { Debug.Log("Analytics user property " + name + "=" + property); }
		public static void SetUserId(string userId) { Debug.Log("Analytics user id " + userId); }
	}
}
