using System;
using System.Collections;
using GeoLocation;
using UnityEngine;

/// <summary>
/// Finds the player's country through the location service and loads country flag sprites
/// (Resources/Flags/&lt;code&gt;).
/// </summary>
public static class CountriesFlags
{
	[Serializable]
	public class LocationData
	{
		public string countryCode;
	}

	/// <summary>
	/// The request runs as a coroutine of owner and answers on a later frame: the location, or
	/// isNetworkError true when the service could not be reached.
	/// </summary>
	public static void GetLocation(MonoBehaviour owner, Action<LocationData, bool> callback)
	{
		owner.StartCoroutine(Request(callback));
	}

	static IEnumerator Request(Action<LocationData, bool> callback)
	{
		yield return null;
		string code = GeoLocationService.RequestCountryCode();
		if (code == null)
			callback(null, true);
		else
			callback(new LocationData { countryCode = code }, false);
	}

	public static Sprite LoadFlag(string countryCode)
	{
		return Resources.Load<Sprite>("Flags/" + countryCode);
	}
}
