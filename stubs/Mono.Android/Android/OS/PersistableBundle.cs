// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public partial class PersistableBundle : Java.Lang.Object
	{
	}
}
