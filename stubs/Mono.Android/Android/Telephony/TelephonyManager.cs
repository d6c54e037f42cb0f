// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Telephony
{
	/// <summary>The host is a tablet without a phone.</summary>
	public partial class TelephonyManager : Java.Lang.Object
	{
		public virtual PhoneType PhoneType => PhoneType.None;

		/// <summary>The SIM card's state: absent until the host changes it.</summary>
		public virtual SimState SimState { get; private set; } = SimState.Absent;

		/// <summary>
		/// The host's SIM changes state (e.g. inserted and unlocked: Ready): as on Android, the change is
		/// broadcast as SIM_STATE_CHANGED, its "ss" extra the state's name ("READY", "ABSENT").
		/// </summary>
		public void ChangeSimState (SimState state)
		{
			SimState = state;
			Android.App.Application.Context.SendBroadcast (new Android.Content.Intent ("android.intent.action.SIM_STATE_CHANGED").PutExtra ("ss", state.ToString ().ToUpperInvariant ()));
		}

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
