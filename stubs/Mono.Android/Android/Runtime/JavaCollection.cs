// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle.</summary>
	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial class JavaCollection : Java.Lang.Object
	{
		public static ICollection? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : (ICollection?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}

	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle.</summary>
	[Register ("java/util/Collection", DoNotGenerateAcw = true)]
	public partial class JavaCollection<T> : Java.Lang.Object
	{
		public static ICollection<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : (ICollection<T>?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (ICollection<T>? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}
}
