using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module with the spoken announcements: which are made, their texts (with the
	/// &lt;Tag&gt; placeholders the meter announcement fills in) and the progressive fare total
	/// steps. Flags read as None and texts as empty until a module has been parsed.
	/// </summary>
	public class VehicleAudioSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			PassengerAnnouncementsEnabled = 1,
			MeterAnnouncementsEnabled = 2,
			AllowDriverToTurnOffMeterAnnouncements = 4,
			StartOfFareAnnouncementEnabled = 8,
			EndOfFareAnnouncementEnabled = 16,
			ExtrasValueChangeAnnouncementEnabled = 32,
			ProgressiveFareTotalAnnouncementEnabled = 64,
			AnnounceControlChanges = 128,
			AudioNotificationOnMessageDirectlyToStorage = 256,
			DisableRejectedJobOfferAnnouncement = 512,
		}

		private MoreFlags _settingFlags;

		public Flag Flags => _settingFlags == null ? Flag.None : (Flag)_settingFlags.ToUInt32();

		public bool ArePassengerAnnouncementsEnabled => Convert.ToBoolean(Flags & Flag.PassengerAnnouncementsEnabled);

		public bool AreMeterAnnouncementsEnabled => Convert.ToBoolean(Flags & Flag.MeterAnnouncementsEnabled);

		public bool IsAllowDriverToTurnOffMeterAnnouncements => Convert.ToBoolean(Flags & Flag.AllowDriverToTurnOffMeterAnnouncements);

		public bool IsStartOfFareAnnouncementEnabled => Convert.ToBoolean(Flags & Flag.StartOfFareAnnouncementEnabled);

		public bool IsEndOfFareAnnouncementEnabled => Convert.ToBoolean(Flags & Flag.EndOfFareAnnouncementEnabled);

		public bool IsExtrasValueChangeAnnouncementEnabled => Convert.ToBoolean(Flags & Flag.ExtrasValueChangeAnnouncementEnabled);

		public bool IsProgressiveFareTotalAnnouncementEnabled => Convert.ToBoolean(Flags & Flag.ProgressiveFareTotalAnnouncementEnabled);

		public bool IsAnnounceControlChanges => Convert.ToBoolean(Flags & Flag.AnnounceControlChanges);

		public bool IsAudioNotificationOnMessageDirectlyToStorage => Convert.ToBoolean(Flags & Flag.AudioNotificationOnMessageDirectlyToStorage);

		public bool DisableRejectedJobOfferAnnouncement => Convert.ToBoolean(Flags & Flag.DisableRejectedJobOfferAnnouncement);

		public string StartOfMeteredFareAnnouncementText { get; private set; } = string.Empty;

		public string StartOfFixedPriceFareAnnouncementText { get; private set; } = string.Empty;

		public string EndOfFareAnnouncementText { get; private set; } = string.Empty;

		public string ExtrasIncreaseAnnouncementText { get; private set; } = string.Empty;

		public string ExtrasDecreaseAnnouncementText { get; private set; } = string.Empty;

		public string ProgressiveFareTotalAnnouncementText { get; private set; } = string.Empty;

		public int ProgressiveFareTotalStartingValueCents { get; private set; }

		public int ProgressiveFareTotalIntervalCents { get; private set; }

		public int ProgressiveFareTotalMinimumTimeIntervalSeconds { get; private set; }

		public VehicleAudioSettings() { }

		/// <summary>
		/// Reads the flags, the six announcement texts (null terminated, in the order of the
		/// properties), then the progressive fare total: starting value and interval in cents as
		/// big-endian 32-bit values and the minimum time between announcements as a big-endian
		/// 16-bit value in seconds.
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			StartOfMeteredFareAnnouncementText = ParseText(bytes, ref byteIndex);
			StartOfFixedPriceFareAnnouncementText = ParseText(bytes, ref byteIndex);
			EndOfFareAnnouncementText = ParseText(bytes, ref byteIndex);
			ExtrasIncreaseAnnouncementText = ParseText(bytes, ref byteIndex);
			ExtrasDecreaseAnnouncementText = ParseText(bytes, ref byteIndex);
			ProgressiveFareTotalAnnouncementText = ParseText(bytes, ref byteIndex);
			ReadBigEndian(bytes, ref byteIndex, out int startingValueCents);
			ProgressiveFareTotalStartingValueCents = startingValueCents;
			ReadBigEndian(bytes, ref byteIndex, out int intervalCents);
			ProgressiveFareTotalIntervalCents = intervalCents;
			ReadBigEndian(bytes, ref byteIndex, out ushort minimumInterval);
			ProgressiveFareTotalMinimumTimeIntervalSeconds = minimumInterval;
		}

		private static string ParseText(byte[] bytes, ref int byteIndex)
		{
			var text = new NullTerminatedText();
			text.Parse(bytes, ref byteIndex);
			return text.Text;
		}
	}
}
