// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App.Usage
{
	/// <summary>The host keeps no traffic statistics: every query answers no buckets.</summary>
	public partial class NetworkStatsManager : Java.Lang.Object
	{
		public virtual NetworkStats QueryDetailsForUid (Android.Net.ConnectivityType networkType, string? subscriberId, long startTime, long endTime, int uid) => new NetworkStats (new List<NetworkStats.Bucket> ());
	}
}
