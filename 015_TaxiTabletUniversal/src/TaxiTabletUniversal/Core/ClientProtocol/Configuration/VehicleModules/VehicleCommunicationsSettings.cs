namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	/// <summary>
	/// Vehicle module with the transmission retry settings: how many times a packet is resent and
	/// the base time between tries. Defaults stand until a module has been parsed.
	/// </summary>
	public class VehicleCommunicationsSettings : BaseVehicleSetting
	{
		private MoreFlags _settingFlags;

		public int BaseRetryCount { get; private set; } = 3;

		public int BaseRetryTimeSeconds { get; private set; } = 10;

		public VehicleCommunicationsSettings() { }

		/// <summary>
		/// Reads the flags (none used yet), then one byte each: retry count and base retry time in
		/// seconds.
		/// </summary>
		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			BaseRetryCount = bytes[byteIndex++];
			BaseRetryTimeSeconds = bytes[byteIndex++];
		}
	}
}
