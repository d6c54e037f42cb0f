// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>Usage stats are allowed once the app has opened that settings screen.</summary>
	public partial class AppOpsManager : Java.Lang.Object
	{
		public const string OpstrGetUsageStats = "android:get_usage_stats";

		public virtual AppOpsManagerMode UnsafeCheckOpNoThrow (string op, int uid, string packageName) => CheckOpNoThrow (op, uid, packageName);

		public virtual AppOpsManagerMode CheckOpNoThrow (string op, int uid, string packageName) =>
			Android.Content.Context.HasOpened (Android.Provider.Settings.ActionUsageAccessSettings) ? AppOpsManagerMode.Allowed : AppOpsManagerMode.Default;
	}
}
