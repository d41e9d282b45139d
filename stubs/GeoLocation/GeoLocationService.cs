// Stand-in for the IP geolocation web service that CountriesFlags asks for the player's country.
// No address is contacted: the country is the machine's region (RegionInfo.CurrentRegion), and with
// the network off (Application.internetReachability) the request fails as a real one would.
using System.Globalization;
using UnityEngine;

namespace GeoLocation
{
	public static class GeoLocationService
	{
		// Two-letter country code, or null when the request fails. A machine with no region set
		// (the invariant region "IV") cannot be placed, which also answers null.
		public static string RequestCountryCode()
		{
			string code = RegionInfo.CurrentRegion.TwoLetterISORegionName;
			if (Application.internetReachability == NetworkReachability.NotReachable || code == "IV")
				return null;
			return code;
		}
	}
}
