using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module with the job handling settings: what the driver may see and do on a job, the
	/// confirm time, the customer call limits and the accept and approach breach reports. Flags
	/// read as None and values keep their defaults until a module has been parsed.
	/// </summary>
	public class VehicleJobSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			DoNotShowStreetHails = 1,
			AccountJobAllowed = 2,
			DriverAddedPromotionAllowed = 4,
			ShowETA = 8,
			AllowAdjustETA = 16,
			PrintJobSummaryUponLogoff = 32,
			DoNotFinaliseJobWithoutDriverConfirmation = 64,
			SendJobAcceptBreach = 128,
			SendJobApproachBreach = 256,
			PhoneNumberAlwaysShown = 512,
		}

		private MoreFlags _settingFlags;

		public Flag Flags => _settingFlags == null ? Flag.None : (Flag)_settingFlags.ToUInt32();

		public bool DoNotShowStreetHails => Convert.ToBoolean(Flags & Flag.DoNotShowStreetHails);

		public bool IsAccountJobAllowed => Convert.ToBoolean(Flags & Flag.AccountJobAllowed);

		public bool IsDriverAddedPromotionAllowed => Convert.ToBoolean(Flags & Flag.DriverAddedPromotionAllowed);

		public bool ShowETA => Convert.ToBoolean(Flags & Flag.ShowETA);

		public bool AllowAdjustETA => Convert.ToBoolean(Flags & Flag.AllowAdjustETA);

		public bool PrintJobSummaryUponLogoff => Convert.ToBoolean(Flags & Flag.PrintJobSummaryUponLogoff);

		public bool DoNotFinaliseJobWithoutDriverConfirmation => Convert.ToBoolean(Flags & Flag.DoNotFinaliseJobWithoutDriverConfirmation);

		public bool SendJobAcceptBreach => Convert.ToBoolean(Flags & Flag.SendJobAcceptBreach);

		public bool SendJobApproachBreach => Convert.ToBoolean(Flags & Flag.SendJobApproachBreach);

		/// <summary>
		/// Minutes the driver has to confirm a job; 0 means no confirm is asked.
		/// </summary>
		public int JobConfirmTime { get; private set; }

		/// <summary>
		/// Distance from a leg's location within which the vehicle counts as arrived.
		/// </summary>
		public int CoaToleranceMeters { get; private set; } = 100;

		/// <summary>
		/// Distance from the pickup within which the customer's phone number is shown before the
		/// meter starts, unless the flag shows it always.
		/// </summary>
		public int PhoneNumberShowDistanceMeters { get; private set; }

		public int MaximumCustomerCalloutPerJobLeg { get; private set; }

		public int DirectCustomerCallMaximumDurationSeconds { get; private set; }

		public int SpeedToConsiderAsStopped_MetersPerSecond { get; private set; }

		public int JobAcceptBreachTimeSeconds { get; private set; }

		public int JobAcceptBreachDistanceMeters { get; private set; }

		public int JobApproachBreachTimeSeconds { get; private set; }

		public int JobApproachBreachDistancePercentage { get; private set; }

		/// <summary>
		/// Seconds the driver has to accept a job offer.
		/// </summary>
		public int JobAcceptSeconds { get; private set; } = 20;

		public VehicleJobSettings() { }

		/// <summary>
		/// The phone number shows when the flag says always, or when the vehicle is within
		/// PhoneNumberShowDistanceMeters of the pickup.
		/// </summary>
		public bool CanPhoneNumberBeShown(MIF pickupLocation)
		{
			return (Flags & Flag.PhoneNumberAlwaysShown) != 0
				|| AppState.Location.GetDistanceMeters(pickupLocation) <= PhoneNumberShowDistanceMeters;
		}

		/// <summary>
		/// Reads the flags, then one byte each: confirm time (minutes), COA tolerance (10 m
		/// steps), phone number distance (10 m steps), callouts per leg, stopped speed (m/s),
		/// approach breach distance (percent); then big-endian 16-bit values: customer call
		/// maximum (seconds), accept breach time (seconds), accept breach distance (metres) and
		/// approach breach time (seconds); then, when the module holds it, one byte: job accept
		/// time (seconds).
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			int moduleStart = byteIndex;
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			JobConfirmTime = bytes[byteIndex++];
			CoaToleranceMeters = bytes[byteIndex++] * 10;
			PhoneNumberShowDistanceMeters = bytes[byteIndex++] * 10;
			MaximumCustomerCalloutPerJobLeg = bytes[byteIndex++];
			SpeedToConsiderAsStopped_MetersPerSecond = bytes[byteIndex++];
			JobApproachBreachDistancePercentage = bytes[byteIndex++];
			ReadBigEndian(bytes, ref byteIndex, out ushort value);
			DirectCustomerCallMaximumDurationSeconds = value;
			ReadBigEndian(bytes, ref byteIndex, out value);
			JobAcceptBreachTimeSeconds = value;
			ReadBigEndian(bytes, ref byteIndex, out value);
			JobAcceptBreachDistanceMeters = value;
			ReadBigEndian(bytes, ref byteIndex, out value);
			JobApproachBreachTimeSeconds = value;
			if (byteIndex - moduleStart < moduleSize)
			{
				JobAcceptSeconds = bytes[byteIndex++];
			}
		}
	}
}
