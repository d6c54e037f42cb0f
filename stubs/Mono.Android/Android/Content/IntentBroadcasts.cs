// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public partial class Intent
	{
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string ActionLockedBootCompleted = "android.intent.action.LOCKED_BOOT_COMPLETED";
		public const string ActionMyPackageReplaced = "android.intent.action.MY_PACKAGE_REPLACED";
		public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
		public const string ActionShutdown = "android.intent.action.ACTION_SHUTDOWN";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string CategoryHome = "android.intent.category.HOME";
	}
}
