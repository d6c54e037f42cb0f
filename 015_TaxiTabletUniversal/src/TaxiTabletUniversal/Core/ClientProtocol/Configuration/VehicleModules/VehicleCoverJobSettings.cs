/*
 * Decodes the cover-job module of the vehicle configuration from a byte buffer and exposes its
 * values as typed properties. ModuleParse reads, in a fixed order, a flags block, a five-byte
 * mask, five single-byte settings and then, only if one of the flags it has just read is set, a
 * trailing big-endian driver-points value. Every flag-test property derives from the parsed flags,
 * so each reports None or false until parsing has run.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	public class VehicleCoverJobSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			ShowConditionsOnCoverJobs = 1,
			SuppressSomeConditionsOnCoverJobs = 2,
			EnableAdvanceBookingFeature = 4,
			AllowAccessToCoverMenuWithHailedJobOnBoard = 8,
			CoverScreenAutoRefresh = 16,
			CondensedCoverJobLayout = 32,
			MinimumDriverPointsForAdvancedBookingsAccessPresent = 64,
		}

		private MoreFlags _settingFlags;
		private ulong _suppressCoverJobConditionMask;
		private int _showCoverHysteresisDistance;
		private int _inhibitAutoCoverAfterReject15Secs;
		private int _inhibitGPSRingAfterReject15Secs;
		private int _inhibitCoverRequestAfterResponse15Secs;
		private int _coverScreenAutoRefreshTime;

		/// <summary>
		/// Returns None while no flags have been parsed, so the Is... properties below are false on
		/// a newly constructed instance.
		/// </summary>
		public Flag Flags
		{
			get
			{
				if (_settingFlags == null)
				{
					return Flag.None;
				}
				return (Flag)_settingFlags.ToUInt32();
			}
		}

		/// <summary>
		/// Convert.ToBoolean on the masked enum is true for any nonzero result, which means the
		/// single tested bit is set.
		/// </summary>
		public bool IsManualCoverAllowedWithStreetHailOnBoard =>
			Convert.ToBoolean(Flags & Flag.AllowAccessToCoverMenuWithHailedJobOnBoard);

		public bool IsAdvanceBookingFeatureEnabled => Convert.ToBoolean(Flags & Flag.EnableAdvanceBookingFeature);

		public bool IsCondensedCoverJobLayout => Convert.ToBoolean(Flags & Flag.CondensedCoverJobLayout);

		public bool IsMinimumDriverPointsForAdvancedBookingsAccessPresent =>
			Convert.ToBoolean(Flags & Flag.MinimumDriverPointsForAdvancedBookingsAccessPresent);

		public ulong SuppressCoverJobConditionMask
		{
			get { return _suppressCoverJobConditionMask; }
			set { _suppressCoverJobConditionMask = value; }
		}

		public int ShowCoverHysteresisDistance
		{
			get { return _showCoverHysteresisDistance; }
			set { _showCoverHysteresisDistance = value; }
		}

		public int InhibitAutoCoverAfterReject15Secs
		{
			get => _inhibitAutoCoverAfterReject15Secs;
			set => _inhibitAutoCoverAfterReject15Secs = value;
		}

		public int InhibitGPSRingAfterReject15Secs
		{
			get => _inhibitGPSRingAfterReject15Secs;
			set => _inhibitGPSRingAfterReject15Secs = value;
		}

		public int InhibitCoverRequestAfterResponse15Secs
		{
			get => _inhibitCoverRequestAfterResponse15Secs;
			set => _inhibitCoverRequestAfterResponse15Secs = value;
		}

		public int CoverScreenAutoRefreshTime
		{
			get => _coverScreenAutoRefreshTime;
			set => _coverScreenAutoRefreshTime = value;
		}

		/// <summary>
		/// Stays 0 unless the presence flag is set when ModuleParse runs.
		/// </summary>
		public ushort MinimumDriverPointsForAdvancedBookingsAccess { get; private set; }

		public VehicleCoverJobSettings() { }

		protected override void ModuleParse(
			byte[] bytes,
			ref int byteIndex,
			int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			// The mask is cleared first because the following steps only OR bits into it. Five
			// bytes are assembled most-significant first into a 40-bit value, so bytes 01 00 00 00
			// 02 give 0x1_0000_0002.
			_suppressCoverJobConditionMask = 0;
			_suppressCoverJobConditionMask |= (Convert.ToUInt64(bytes[byteIndex++]) << 32);
			_suppressCoverJobConditionMask |= (Convert.ToUInt64(bytes[byteIndex++]) << 24);
			_suppressCoverJobConditionMask |= (Convert.ToUInt64(bytes[byteIndex++]) << 16);
			_suppressCoverJobConditionMask |= (Convert.ToUInt64(bytes[byteIndex++]) << 8);
			_suppressCoverJobConditionMask |= Convert.ToUInt64(bytes[byteIndex++]);
			// Each remaining setting is a single unsigned byte, so its value is 0 to 255.
			_showCoverHysteresisDistance = bytes[byteIndex++];
			_inhibitAutoCoverAfterReject15Secs = bytes[byteIndex++];
			_inhibitGPSRingAfterReject15Secs = bytes[byteIndex++];
			_inhibitCoverRequestAfterResponse15Secs = bytes[byteIndex++];
			_coverScreenAutoRefreshTime = bytes[byteIndex++];
			// This check reads the flags parsed earlier in the same call, so they must be parsed
			// first. When the bit is clear, no bytes are consumed and the earlier value is kept.
			if (IsMinimumDriverPointsForAdvancedBookingsAccessPresent)
			{
				ReadBigEndian(bytes, ref byteIndex, out ushort driverPoints);
				MinimumDriverPointsForAdvancedBookingsAccess = driverPoints;
			}
		}
	}
}
