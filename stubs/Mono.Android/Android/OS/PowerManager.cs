// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	/// <summary>The host optimizes no app's battery use.</summary>
	public partial class PowerManager : Java.Lang.Object
	{
		public virtual bool IsIgnoringBatteryOptimizations (string? packageName) => true;
	}
}
