// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Webkit
{
	/// <summary>The web views' cookies; no web view keeps any here.</summary>
	public partial class CookieManager : Java.Lang.Object
	{
		public static CookieManager? Instance { get; } = new CookieManager ();

		public void RemoveAllCookie ()
		{
		}
	}
}
