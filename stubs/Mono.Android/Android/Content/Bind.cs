// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	[Flags]
	public enum Bind
	{
		None = 0,
		AutoCreate = 1,
	}
}
