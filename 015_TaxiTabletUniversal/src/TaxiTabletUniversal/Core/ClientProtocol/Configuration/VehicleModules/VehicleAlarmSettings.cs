using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module for the driver's (soft) alarm: whether it is offered and its timings in
	/// seconds. Defaults stand until a module has been parsed.
	/// </summary>
	public class VehicleAlarmSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			AlarmAvailable = 1,
		}

		private MoreFlags _settingFlags;
		private int _alarmDebounceTime_s = 3;
		private int _alarmStatusReportInterval_seconds = 30;
		private int _alarmRetryInterval_seconds = 15;

		public Flag Flags => _settingFlags == null ? Flag.None : (Flag)_settingFlags.ToUInt32();

		public bool IsAlarmAvailable => Convert.ToBoolean(Flags & Flag.AlarmAvailable);

		public int AlarmDebounceTime_s => _alarmDebounceTime_s;

		public int AlarmStatusReportInterval_seconds => _alarmStatusReportInterval_seconds;

		public int AlarmRetryInterval_seconds => _alarmRetryInterval_seconds;

		public VehicleAlarmSettings() { }

		/// <summary>
		/// Reads the flags, then one byte each: debounce time, status report interval and retry
		/// interval, all in seconds.
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			_alarmDebounceTime_s = bytes[byteIndex++];
			_alarmStatusReportInterval_seconds = bytes[byteIndex++];
			_alarmRetryInterval_seconds = bytes[byteIndex++];
		}
	}
}
