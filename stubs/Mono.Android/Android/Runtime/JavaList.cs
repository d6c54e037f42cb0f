// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Collections;
using System.Collections.Generic;

namespace Android.Runtime
{
	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle.</summary>
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList : Java.Lang.Object
	{
		public static IList? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			return handle == IntPtr.Zero ? null : (IList?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}

	/// <summary>Converts between a .NET collection and its Java handle; with no Java VM only a peer has a handle, and a list the device's stand-ins return is read as its items' peers.</summary>
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public partial class JavaList<T> : Java.Lang.Object
	{
		public static IList<T>? FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (Java.Interop.JavaObjects.StandInAt (handle) is IList items)
				return items.Cast<object?> ().Select (item => (T) Java.Interop.JavaObjects.ToManaged (item, typeof (T))!).ToList ();
			return handle == IntPtr.Zero ? null : (IList<T>?) Java.Lang.Object.GetObject (handle, transfer);
		}

		public static IntPtr ToLocalJniHandle (IList<T>? items)
		{
			return items is IJavaObject peer ? peer.Handle : IntPtr.Zero;
		}
	}
}
