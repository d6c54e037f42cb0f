// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views.InputMethods
{
	/// <summary>The soft keyboard: there is none here, so hiding it finds nothing shown.</summary>
	public partial class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow (Android.OS.IBinder? windowToken, HideSoftInputFlags flags) => false;
	}
}
