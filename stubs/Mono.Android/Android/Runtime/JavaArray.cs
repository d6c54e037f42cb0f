// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle.</summary>
	[Register ("mono/android/runtime/JavaArray", DoNotGenerateAcw = true)]
	public partial class JavaArray<T> : Java.Lang.Object
	{
		public static IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : (IList<T>?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T>? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}
}
