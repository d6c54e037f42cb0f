// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Util
{
	public class AndroidException : Java.Lang.Exception
	{
		public AndroidException (string message) : base (message)
		{
		}
	}
}
