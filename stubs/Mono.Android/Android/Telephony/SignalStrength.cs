// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Telephony
{
	public partial class SignalStrength : Java.Lang.Object
	{
		public virtual int Level { get; init; }
	}
}
