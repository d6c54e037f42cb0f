// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>A JNI reference; with no Java VM here every reference the host hands out is null.</summary>
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		public bool IsValid => Handle != IntPtr.Zero;
	}
}
