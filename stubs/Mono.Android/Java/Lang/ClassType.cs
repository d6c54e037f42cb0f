// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Lang
{
	public partial class Class
	{
		/// <summary>The managed type this class stands for.</summary>
		public System.Type? Type { get; private set; }

		public static Class FromType (System.Type type) => new Class (IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer) { Type = type };
	}
}
