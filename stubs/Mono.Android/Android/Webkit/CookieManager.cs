// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Webkit
{
	/// <summary>The web views' cookies, by URL.</summary>
	public partial class CookieManager : Java.Lang.Object
	{
		readonly Dictionary<string, string> cookies = new ();

		public static CookieManager? Instance { get; } = new CookieManager ();

		public virtual void SetCookie (string url, string value)
		{
			lock (cookies)
				cookies [url] = value;
		}

		public virtual string? GetCookie (string url)
		{
			lock (cookies)
				return cookies.TryGetValue (url, out var value) ? value : null;
		}

		public void RemoveAllCookie ()
		{
			lock (cookies)
				cookies.Clear ();
		}
	}
}
