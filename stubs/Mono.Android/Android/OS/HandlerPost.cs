// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public partial class Handler
	{
		/// <summary>Runs the action once the delay has passed, on a pool thread (there is no looper here).</summary>
		public bool PostDelayed (Action action, long delayMillis)
		{
			Task.Delay (TimeSpan.FromMilliseconds (delayMillis)).ContinueWith (_ => action ());
			return true;
		}
	}
}
