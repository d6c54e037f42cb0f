// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace AndroidX.Core.Content
{
	public partial class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile (Android.Content.Context context, string authority, Java.IO.File file) =>
			Android.Net.Uri.Parse ("content://" + authority + "/" + file.Name);
	}
}
