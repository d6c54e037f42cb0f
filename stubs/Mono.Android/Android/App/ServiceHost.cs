// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public abstract partial class Service
	{
		public virtual void OnCreate ()
		{
		}

		public abstract Android.OS.IBinder? OnBind (Android.Content.Intent? intent);

		public virtual void OnDestroy ()
		{
		}
	}
}
