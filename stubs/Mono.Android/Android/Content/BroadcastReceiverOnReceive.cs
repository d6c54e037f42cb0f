// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public abstract partial class BroadcastReceiver
	{
		/// <summary>Called with each broadcast the receiver's intent filter matches.</summary>
		public abstract void OnReceive (Context? context, Intent? intent);
	}
}
