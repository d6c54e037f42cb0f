using System;
using Android.Runtime;

namespace AltBeaconOrg.BoundBeacon
{
	public partial class BeaconTransmitter
	{
		/// <summary>
		/// Kept as a managed constant so code that compares against value 3 still compiles; the
		/// status codes returned by CheckTransmissionSupported skip 3.
		/// </summary>
		[Obsolete("deprecated")]
		[Register ("NOT_SUPPORTED_MULTIPLE_ADVERTISEMENTS")]
		public const int NotSupportedMultipleAdvertisements = 3;

	}
}
