// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace AndroidX.Fragment.App
{
	/// <summary>An activity's fragment manager: the fragments added to the activity.</summary>
	public partial class FragmentManager : Java.Lang.Object
	{
		public IList<Fragment> Fragments { get; } = new List<Fragment> ();
	}
}
