// Stand-in for Firebase Remote Config (Firebase.RemoteConfig): serves the values given to SetDefaults;
// a fetch reads the "console" values from the key/value JSON file named in env FIREBASE_REMOTE_CONFIG
// (none set: the console holds no values, so the defaults stay) and ActivateFetched lays them over.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
	public enum LastFetchStatus { Success, Failure, Pending }
	public enum FetchFailureReason { Error, Throttled }

	public class ConfigInfo
	{
		public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
		public FetchFailureReason LastFetchFailureReason { get; internal set; }
		public DateTime FetchTime { get; internal set; }
		public DateTime ThrottledEndTime { get; }
	}

	public struct ConfigValue
	{
		readonly string text;
		internal ConfigValue(string s) { text = s; }
		public string StringValue { get { return text ?? ""; } }
		// A value that is not a number (an unknown key's empty value too) throws FormatException when read as one.
		public long LongValue
		{
			get
			{
				long l;
				return long.TryParse(StringValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out l) ? l : (long)double.Parse(StringValue, CultureInfo.InvariantCulture);
			}
		}
	}

	public static class FirebaseRemoteConfig
	{
		static readonly Dictionary<string, string> defaults = new Dictionary<string, string>();
		static Dictionary<string, string> active = new Dictionary<string, string>(), fetched;
		public static ConfigInfo Info { get; } = new ConfigInfo();

		static string Text(object v)
		{
			if (v is bool) return (bool)v ? "true" : "false";
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		public static void SetDefaults(IDictionary<string, object> values)
		{
			defaults.Clear();
			foreach (var kv in values) defaults[kv.Key] = Text(kv.Value);
		}

		public static Task FetchAsync(TimeSpan cacheExpiration)
		{
			Info.FetchTime = DateTime.Now;
			try
			{
				var got = new Dictionary<string, string>();
				string file = Environment.GetEnvironmentVariable("FIREBASE_REMOTE_CONFIG");
				if (!string.IsNullOrEmpty(file))
				{
					using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
						foreach (var p in doc.RootElement.EnumerateObject())
							got[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
				}
				fetched = got;
				Info.LastFetchStatus = LastFetchStatus.Success;
				return Task.CompletedTask;
			}
			catch (Exception e)
			{
				Info.LastFetchStatus = LastFetchStatus.Failure;
				Info.LastFetchFailureReason = FetchFailureReason.Error;
				return Task.FromException(e);
			}
		}

		public static bool ActivateFetched()
		{
			if (fetched == null) return false;
			active = fetched;
			fetched = null;
			return true;
		}

		public static ConfigValue GetValue(string key)
		{
			string s;
			if (!active.TryGetValue(key, out s)) defaults.TryGetValue(key, out s);
			return new ConfigValue(s);
		}
	}
}
