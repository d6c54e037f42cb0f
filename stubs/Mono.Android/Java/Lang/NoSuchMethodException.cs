// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang
{
	public partial class NoSuchMethodException : Exception
	{
		public NoSuchMethodException (string? message) : base (message)
		{
		}
	}
}
