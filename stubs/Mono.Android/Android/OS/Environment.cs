// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	/// <summary>The shared storage: a folder "storage" in the app's data folder.</summary>
	public partial class Environment : Java.Lang.Object
	{
		public const string DirectoryDocuments = "Documents";
		public const string DirectoryDownloads = "Download";

		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File (Android.App.Application.Context.DataDir, "storage");

		public static Java.IO.File GetExternalStoragePublicDirectory (string type) => new Java.IO.File (ExternalStorageDirectory, type);
	}
}
