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

		public sealed partial class Secure : Java.Lang.Object
		{
			public const string AndroidId = "android_id";

			/// <summary>The host's Android ID: derived from the machine name and user, 16 hex digits.</summary>
			public static string? GetString (Android.Content.ContentResolver? resolver, string? name) =>
				name == AndroidId
					? Convert.ToHexString (System.Security.Cryptography.SHA256.HashData (System.Text.Encoding.UTF8.GetBytes (System.Environment.MachineName + "/" + System.Environment.UserName))) [..16].ToLowerInvariant ()
					: null;
		}

		public sealed partial class Global : Java.Lang.Object
		{
			public const string AirplaneModeOn = "airplane_mode_on";

			/// <summary>The host's global settings: all at their defaults.</summary>
			public static int GetInt (Android.Content.ContentResolver? cr, string? name, int def) => def;
		}

		/// <summary>The app may draw over other apps once it has opened that settings screen.</summary>
		public static bool CanDrawOverlays (Android.Content.Context? context) => Android.Content.Context.HasOpened (ActionManageOverlayPermission);
	}
}
