// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Provider
{
	public sealed partial class Settings : Java.Lang.Object
	{
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
		public const string ActionBluetoothSettings = "android.settings.BLUETOOTH_SETTINGS";
		public const string ActionSecuritySettings = "android.settings.SECURITY_SETTINGS";
		public const string ActionSettings = "android.settings.SETTINGS";
	}
}
