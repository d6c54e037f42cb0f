// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>The host allows every operation.</summary>
	public partial class AppOpsManager : Java.Lang.Object
	{
		public const string OpstrGetUsageStats = "android:get_usage_stats";

		public virtual AppOpsManagerMode UnsafeCheckOpNoThrow (string op, int uid, string packageName) => AppOpsManagerMode.Allowed;

		public virtual AppOpsManagerMode CheckOpNoThrow (string op, int uid, string packageName) => AppOpsManagerMode.Allowed;
	}
}
