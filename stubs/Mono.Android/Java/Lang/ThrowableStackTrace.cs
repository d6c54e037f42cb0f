// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang
{
	public partial class Throwable
	{
		/// <summary>Writes the exception and its stack to the error output, as Java does.</summary>
		public virtual void PrintStackTrace () => Console.Error.WriteLine (this);
	}
}
