// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang
{
	public static partial class JavaSystem
	{
		public static void Exit (int status) => System.Environment.Exit (status);
	}
}
