// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public abstract partial class BroadcastReceiver
	{
		public virtual void OnReceive (Context? context, Intent? intent)
		{
		}
	}
}
