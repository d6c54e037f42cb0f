using System;
using System.Collections.Generic;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module with the meter settings: the soft meter and its default tariff, fixed price
	/// and driver fixed price rules, tolls and levies, street hail timer, meter notifications and
	/// the first words of a meter start announcement. Flags read as None and the soft meter tariff
	/// is an empty one until a module has been parsed.
	/// </summary>
	public class VehicleMeterSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			SoftMeterEnabled = 0x01,
			SoftMeterConfigPresent = 0x02,
			AddLeviesToFixedPriceFares = 0x04,
			AddTollsToFixedPriceFares = 0x08,
			AddTollsToRunningFare = 0x10,
			AllowSoftMeterFareCancellation = 0x20,
			AllowSoftMeterUsageForDispatchedBookingsOnly = 0x40,
			EnableSoftMeterFreeFormExtras = 0x80,
			EnableSoftMeterManualTariffSelectionForAllFares = 0x100,
			DriverFixedPriceEnabled = 0x200,
			DriverFixedPriceAllowedOnFixedPriceBookings = 0x400,
			DriverFixedPriceAllowedOnStandardBookings = 0x800,
			ShowDriverFixedPricePromptBeforeDeplot = 0x1000,
			StreetHailAccountJobsEnabled = 0x2000,
			StreetHailTimerEnabled = 0x4000,
			SendMeterExtrasChangedNotifications = 0x8000,
			SendMeterRateUpdates = 0x10000,
			SoftMeterCalculateFareFromTimeOfTariffChange = 0x20000,
		}

		private MoreFlags _settingFlags;

		public Flag Flags => _settingFlags == null ? Flag.None : (Flag)_settingFlags.ToUInt32();

		public bool IsSoftMeterEnabled => Convert.ToBoolean(Flags & Flag.SoftMeterEnabled);

		public bool IsSoftMeterConfigPresent => Convert.ToBoolean(Flags & Flag.SoftMeterConfigPresent);

		public bool AddLeviesToFixedPriceFares => Convert.ToBoolean(Flags & Flag.AddLeviesToFixedPriceFares);

		public bool AddTollsToFixedPriceFares => Convert.ToBoolean(Flags & Flag.AddTollsToFixedPriceFares);

		public bool AddTollsToRunningFare => Convert.ToBoolean(Flags & Flag.AddTollsToRunningFare);

		public bool AllowSoftMeterFareCancellation => Convert.ToBoolean(Flags & Flag.AllowSoftMeterFareCancellation);

		public bool AllowSoftMeterUsageForDispatchedBookingsOnly => Convert.ToBoolean(Flags & Flag.AllowSoftMeterUsageForDispatchedBookingsOnly);

		public bool EnableSoftMeterFreeFormExtras => Convert.ToBoolean(Flags & Flag.EnableSoftMeterFreeFormExtras);

		public bool EnableSoftMeterManualTariffSelectionForAllFares => Convert.ToBoolean(Flags & Flag.EnableSoftMeterManualTariffSelectionForAllFares);

		public bool IsDriverFixedPriceEnabled => Convert.ToBoolean(Flags & Flag.DriverFixedPriceEnabled);

		public bool IsDriverFixedPriceAllowedOnFixedPriceBookings => Convert.ToBoolean(Flags & Flag.DriverFixedPriceAllowedOnFixedPriceBookings);

		public bool IsDriverFixedPriceAllowedOnStandardBookings => Convert.ToBoolean(Flags & Flag.DriverFixedPriceAllowedOnStandardBookings);

		public bool ShowDriverFixedPricePromptBeforeDeplot => Convert.ToBoolean(Flags & Flag.ShowDriverFixedPricePromptBeforeDeplot);

		public bool IsStreetHailAccountJobsEnabled => Convert.ToBoolean(Flags & Flag.StreetHailAccountJobsEnabled);

		public bool IsStreetHailTimerEnabled => Convert.ToBoolean(Flags & Flag.StreetHailTimerEnabled);

		public bool SendMeterExtrasChangedNotifications => Convert.ToBoolean(Flags & Flag.SendMeterExtrasChangedNotifications);

		public bool SendMeterRateUpdates => Convert.ToBoolean(Flags & Flag.SendMeterRateUpdates);

		public bool SoftMeterCalculateFareFromTimeOfTariffChange => Convert.ToBoolean(Flags & Flag.SoftMeterCalculateFareFromTimeOfTariffChange);

		public int DefaultMeterTariff { get; private set; }

		/// <summary>
		/// Rate number a fixed price fare runs on; 0 or less leaves the generic fixed tariff.
		/// </summary>
		public int CentrodyneFixedPriceRateNumber { get; private set; }

		/// <summary>
		/// Seconds without a meter message before the meter counts as disconnected; 0 turns the
		/// check off.
		/// </summary>
		public int MeterDisconnectTimeoutSec { get; private set; }

		public int DriverFixedPriceClearAfterTimeSeconds { get; private set; }

		public int StreetHailTimerMinutes { get; private set; }

		public int DistanceToConsiderAsStopped { get; private set; }

		/// <summary>
		/// Largest jump between two GPS fixes over which tolls are still priced; 0 means no limit.
		/// </summary>
		public int TollMaximumDistance_m { get; private set; }

		public string InternalAnnouncementFirstText { get; private set; } = string.Empty;

		public string ExternalAnnouncementFirstText { get; private set; } = string.Empty;

		public string ESTMeterAnnouncementFirstText { get; private set; } = string.Empty;

		public SoftMeterTariff SoftMeterTariff { get; private set; } = new SoftMeterTariff();

		public VehicleMeterSettings() { }

		/// <summary>
		/// Reads the flags, one byte each of default tariff, fixed price rate number, meter
		/// disconnect timeout (seconds), street hail timer (minutes) and stopped distance
		/// (metres), big-endian 16-bit driver fixed price clear time (seconds) and toll maximum
		/// distance (metres), the three announcement first texts (null terminated: internal,
		/// external, EST meter), then, when the soft meter config flag is set, a big-endian
		/// 16-bit size and the soft meter tariff of that size.
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			DefaultMeterTariff = bytes[byteIndex++];
			CentrodyneFixedPriceRateNumber = bytes[byteIndex++];
			MeterDisconnectTimeoutSec = bytes[byteIndex++];
			StreetHailTimerMinutes = bytes[byteIndex++];
			DistanceToConsiderAsStopped = bytes[byteIndex++];
			ReadBigEndian(bytes, ref byteIndex, out ushort value);
			DriverFixedPriceClearAfterTimeSeconds = value;
			ReadBigEndian(bytes, ref byteIndex, out value);
			TollMaximumDistance_m = value;
			InternalAnnouncementFirstText = ParseText(bytes, ref byteIndex);
			ExternalAnnouncementFirstText = ParseText(bytes, ref byteIndex);
			ESTMeterAnnouncementFirstText = ParseText(bytes, ref byteIndex);
			SoftMeterTariff = new SoftMeterTariff();
			if (IsSoftMeterConfigPresent)
			{
				ReadBigEndian(bytes, ref byteIndex, out ushort tariffSize);
				int tariffStart = byteIndex;
				SoftMeterTariff.Parse(bytes, ref byteIndex, tariffSize);
				byteIndex = tariffStart + tariffSize;
			}
		}

		/// <summary>
		/// Spoken texts for the fare tags of a meter announcement: the label in the driver's
		/// language and the value, money in the current culture, distance in the distance unit
		/// in use and times in hours, minutes and seconds. E.g. 1805 cents gives "Total $18.05".
		/// </summary>
		public string GenerateTripComputerAnnouncementText(MeterFares meterFares, int tariffId)
		{
			return $"{AppState.Language.Tariff} {tariffId}, {GenerateTripDistanceAnnouncementText(meterFares.TotalDistanceMeters)}, {GenerateWaitingTimeAnnouncementText(meterFares.WaitingTimeSeconds)}, {GenerateTotalFareAnnouncementText(meterFares.TotalCents)}";
		}

		public string GenerateTripDistanceAnnouncementText(decimal distanceMeters) => $"{AppState.Language.Distance} {FriendlyFormatter.SharedInstance.Format("distance", distanceMeters)}";

		public string GenerateWaitingTimeAnnouncementText(decimal waitingTimeSeconds) => $"{AppState.Language.Time} {FriendlyFormatter.SharedInstance.Format("seconds_duration", waitingTimeSeconds).Trim()}";

		public string GenerateTollsAnnouncementText(decimal tollCents) => SpokenAmount(AppState.Language.Tolls, tollCents);

		/// <summary>
		/// The extras total, then each itemised extra with its price.
		/// </summary>
		public string GenerateExtrasAnnouncementText(decimal extrasCents, List<ExtraInfo> itemisedExtras)
		{
			var text = new StringBuilder(SpokenAmount(AppState.Language.Extras, extrasCents));
			foreach (var extra in itemisedExtras ?? new List<ExtraInfo>())
			{
				text.Append(", ").Append(SpokenAmount(extra.Name, extra.PriceCents));
			}
			return text.ToString();
		}

		public string GenerateTaxAnnouncementText(decimal taxCents) => SpokenAmount(AppState.Language.Tax, taxCents);

		public string GenerateLevyAnnouncementText(decimal levyCents) => SpokenAmount(AppState.Language.Levies, levyCents);

		public string GenerateTotalFareAnnouncementText(decimal totalCents) => SpokenAmount(AppState.Language.Total, totalCents);

		private static string SpokenAmount(string label, decimal cents) => $"{label} {Money.CentsToCurrencyString(cents, AppState.CurrentCulture)}";

		private static string ParseText(byte[] bytes, ref int byteIndex)
		{
			var text = new NullTerminatedText();
			text.Parse(bytes, ref byteIndex);
			return text.Text;
		}
	}
}
