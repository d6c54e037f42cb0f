namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module with the odometer checks made at shift start and end. A delta of zero turns
	/// its check off, as the odometer form reads it; all are zero until a module has been parsed.
	/// </summary>
	public class VehicleMaintenanceSettings : BaseVehicleSetting
	{
		private MoreFlags _settingFlags;

		/// <summary>
		/// Largest rise allowed from the last shift's end reading to this shift's start reading.
		/// </summary>
		public int ShiftEndToStartOdometerDelta { get; private set; }

		/// <summary>
		/// Largest rise allowed from the shift's start reading to its end reading.
		/// </summary>
		public int ShiftStartToEndOdometerDelta { get; private set; }

		/// <summary>
		/// Percentage by which the entered shift distance may differ from the distance measured.
		/// </summary>
		public int ShiftDistanceDiscrepancyWarningPercentage { get; private set; }

		public VehicleMaintenanceSettings() { }

		/// <summary>
		/// Reads the flags (none used yet), then two big-endian 32-bit deltas, end-to-start first,
		/// and one byte of discrepancy percentage.
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			ReadBigEndian(bytes, ref byteIndex, out int endToStart);
			ShiftEndToStartOdometerDelta = endToStart;
			ReadBigEndian(bytes, ref byteIndex, out int startToEnd);
			ShiftStartToEndOdometerDelta = startToEnd;
			ShiftDistanceDiscrepancyWarningPercentage = bytes[byteIndex++];
		}
	}
}
