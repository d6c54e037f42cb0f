// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace AndroidX.AppCompat.App
{
	public partial class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
	}
}
