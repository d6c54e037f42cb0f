// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Java.Util.Prefs
{
	[Register ("java/util/prefs/PreferencesFactory", "", "")]
	public interface IPreferencesFactory : IJavaObject, IJavaPeerable
	{
	}
}
