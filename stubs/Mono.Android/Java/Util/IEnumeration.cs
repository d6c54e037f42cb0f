// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Util
{
	public interface IEnumeration
	{
		bool HasMoreElements { get; }

		Java.Lang.Object? NextElement ();
	}
}
