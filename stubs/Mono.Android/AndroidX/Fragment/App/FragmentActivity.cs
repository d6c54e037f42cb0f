// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace AndroidX.Fragment.App
{
	public partial class FragmentActivity : Android.App.Activity
	{
		public FragmentManager SupportFragmentManager { get; } = new FragmentManager ();
	}
}
