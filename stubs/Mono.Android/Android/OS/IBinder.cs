// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Runtime;
using Java.Interop;

namespace Android.OS
{
	[Register ("android/os/IBinder", "", "")]
	public interface IBinder : IJavaObject, IJavaPeerable
	{
		IInterface? QueryLocalInterface (string descriptor);

		bool Transact (int code, Parcel data, Parcel? reply, TransactionFlags flags);
	}
}
