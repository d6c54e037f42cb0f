// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Runtime
{
	/// <summary>Converts between a .NET stream and a Java InputStream; with no Java VM only a peer has a handle.</summary>
	public static class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (Stream? value)
		{
			return value is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}
}
