// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Telephony
{
	/// <summary>The host is a tablet without a phone.</summary>
	public partial class TelephonyManager : Java.Lang.Object
	{
		public virtual PhoneType PhoneType => PhoneType.None;

		public virtual SimState SimState => SimState.Absent;

		/// <summary>No phone: no IMEI, operator or SIM.</summary>
		public virtual string? Imei => null;

		public virtual string? NetworkOperatorName => "";

		public virtual string? SimOperatorName => "";

		public virtual string? SimSerialNumber => null;

		public virtual NetworkType DataNetworkType => NetworkType.Unknown;

		public virtual SignalStrength? SignalStrength => null;

		/// <summary>The country the host is set to.</summary>
		public virtual string? NetworkCountryIso => System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant ();
	}
}
