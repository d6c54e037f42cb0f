// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	/// <summary>The host has no content providers: queries answer null.</summary>
	public partial class ContentResolver
	{
		public virtual Android.Database.ICursor? Query (Android.Net.Uri uri, string[]? projection, string? selection, string[]? selectionArgs, string? sortOrder) => null;
	}
}
