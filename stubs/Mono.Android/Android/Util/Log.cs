// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Util
{
	/// <summary>The system log: lines go to the trace listeners.</summary>
	public static class Log
	{
		public static int WriteLine (LogPriority priority, string tag, string msg)
		{
			System.Diagnostics.Trace.WriteLine ($"{priority} {tag}: {msg}");
			return 0;
		}

		public static int Debug (string tag, string msg) => WriteLine (LogPriority.Debug, tag, msg);

		public static int Info (string tag, string msg) => WriteLine (LogPriority.Info, tag, msg);

		public static int Warn (string tag, string msg) => WriteLine (LogPriority.Warn, tag, msg);

		public static int Error (string tag, string msg) => WriteLine (LogPriority.Error, tag, msg);
	}
}
