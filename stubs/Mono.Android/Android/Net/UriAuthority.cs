// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net
{
	public partial class Uri
	{
		/// <summary>The authority as written (still percent-encoded): what follows "scheme://" up to the path, query or fragment.</summary>
		public string? EncodedAuthority {
			get {
				var text = ToString ();
				var start = text.IndexOf ("://", StringComparison.Ordinal);
				if (start < 0)
					return null;
				start += 3;
				var end = text.IndexOfAny (new [] { '/', '?', '#' }, start);
				return end < 0 ? text.Substring (start) : text.Substring (start, end - start);
			}
		}
	}
}
