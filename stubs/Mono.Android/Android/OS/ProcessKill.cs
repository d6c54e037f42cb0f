// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public partial class Process
	{
		/// <summary>Ends the process with the id; only the app's own process may be ended.</summary>
		public static void KillProcess (int pid)
		{
			if (pid == MyPid ())
				System.Environment.Exit (0);
		}
	}
}
