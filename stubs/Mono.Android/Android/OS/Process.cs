// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.OS
{
	public partial class Process : Java.Lang.Object
	{
		public static int MyUid () => (int) System.Environment.ProcessId;

		public static int MyPid () => System.Environment.ProcessId;
	}
}
