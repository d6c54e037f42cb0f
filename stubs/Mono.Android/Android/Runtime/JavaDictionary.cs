// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle.</summary>
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary : Java.Lang.Object
	{
		public static IDictionary? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : (IDictionary?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}

	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle.</summary>
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public partial class JavaDictionary<K, V> : Java.Lang.Object
	{
		public static IDictionary<K, V>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : (IDictionary<K, V>?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V>? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}
}
