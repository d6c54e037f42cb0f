// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;

namespace Android.Content
{
	public interface IServiceConnection : IJavaObject, IDisposable
	{
		void OnServiceConnected (ComponentName? name, Android.OS.IBinder? service);

		void OnServiceDisconnected (ComponentName? name);
	}
}
