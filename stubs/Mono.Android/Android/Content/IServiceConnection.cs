// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
	[Register ("android/content/ServiceConnection", "", "")]
	public interface IServiceConnection : IJavaObject, IJavaPeerable
	{
	}
}
