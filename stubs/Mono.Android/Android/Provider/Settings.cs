// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Provider
{
	public sealed partial class Settings : Java.Lang.Object
	{
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
		public const string ActionManageOverlayPermission = "android.settings.action.MANAGE_OVERLAY_PERMISSION";
		public const string ActionManageUnknownAppSources = "android.settings.MANAGE_UNKNOWN_APP_SOURCES";
		public const string ActionUsageAccessSettings = "android.settings.USAGE_ACCESS_SETTINGS";
		public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
		public const string ActionSecuritySettings = "android.settings.SECURITY_SETTINGS";
		public const string ActionSettings = "android.settings.SETTINGS";

		/// <summary>The host lets the app draw over other apps.</summary>
		public static bool CanDrawOverlays (Android.Content.Context? context) => true;
	}
}
