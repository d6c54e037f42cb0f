// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public partial class PowerManager : Java.Lang.Object
	{
		/// <summary>The app's battery use is no longer optimized once it has opened that settings screen.</summary>
		public virtual bool IsIgnoringBatteryOptimizations (string? packageName) => Android.Content.Context.HasOpened (Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations);
	}
}
