// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	/// <summary>
	/// The host's one content provider is Google services' settings (gservices): a query answers a
	/// row (key, value) for each key asked. Its "android_id" is the device's Google services id, a
	/// number derived from the machine name and user, as the device's Android ID is. Other queries
	/// answer null.
	/// </summary>
	public partial class ContentResolver
	{
		public virtual Android.Database.ICursor? Query (Android.Net.Uri uri, string[]? projection, string? selection, string[]? selectionArgs, string? sortOrder) =>
			uri.EncodedAuthority == "com.google.android.gsf.gservices"
				? new Cursor ((selectionArgs ?? []).Select (key => new [] { key, key == "android_id" ? GoogleServicesId () : null }).ToList ())
				: null;

		static string GoogleServicesId () =>
			(BitConverter.ToInt64 (System.Security.Cryptography.SHA256.HashData (System.Text.Encoding.UTF8.GetBytes ("gsf/" + System.Environment.MachineName + "/" + System.Environment.UserName))) & long.MaxValue).ToString ();

		/// <summary>The rows of a query's answer, each of two columns (key, value).</summary>
		sealed class Cursor (List<string?[]> rows) : Java.Lang.Object, Android.Database.ICursor
		{
			int position = -1;

			public int ColumnCount => 2;

			public bool MoveToFirst () => (position = rows.Count > 0 ? 0 : -1) == 0;

			public string? GetString (int columnIndex) => rows [position] [columnIndex];
		}
	}
}
