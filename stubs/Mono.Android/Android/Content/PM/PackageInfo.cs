// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content.PM
{
	public partial class PackageInfo : Java.Lang.Object
	{
		public string? PackageName { get; set; }

		public string? VersionName { get; set; }
	}
}
