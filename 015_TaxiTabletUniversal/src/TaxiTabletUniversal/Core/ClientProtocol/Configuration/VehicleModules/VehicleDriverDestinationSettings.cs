/*
 * Decodes the driver-destination module, which is a flags block, a one-byte ring size and, only
 * when the local-destination flag is set, two big-endian ushort distances. Raw values are stored
 * in wire units and converted to metres by the properties. Distances that are not sent keep their
 * field defaults.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	public class VehicleDriverDestinationSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			DriverDestinationEnabled = 1,
			ShowCoverIgnoreDriverDestination = 2,
			DisallowRankPlotWhenDriverDestinationSet = 4,
			LocalDestinationEnabled = 8
		}

		private MoreFlags _settingFlags;
		private byte _ignoreCloserTestRingSize500m = 0; //In x500m
		
		private ushort _localDriverDestinationMinimumDistance100m = 1;
		private ushort _localDriverDestinationMaximumDistance100m = 30;

		/// <summary>
		/// The enum has no zero member, so missing flags are reported as a plain cast of 0, and
		/// every flag test is then false.
		/// </summary>
		public Flag SettingFlags => _settingFlags == null ? (Flag)0 : (Flag)_settingFlags.ToUInt32();

		public bool DriverDestinationEnabled => (SettingFlags & Flag.DriverDestinationEnabled) == Flag.DriverDestinationEnabled;

		public bool ShowCoverIgnoreDriverDestination => (SettingFlags & Flag.ShowCoverIgnoreDriverDestination) == Flag.ShowCoverIgnoreDriverDestination;

		public bool DisallowRankPlotWhenDriverDestinationSet => (SettingFlags & Flag.DisallowRankPlotWhenDriverDestinationSet) == Flag.DisallowRankPlotWhenDriverDestinationSet;
		
		public bool LocalDestinationEnabled => (SettingFlags & Flag.LocalDestinationEnabled) == Flag.LocalDestinationEnabled;
		
		/// <summary>
		/// With the defaults, the minimum is 100 m and the maximum is 3000 m, so this result then
		/// depends only on the local-destination flag.
		/// </summary>
		public bool CanSetLocalDestination => LocalDestinationEnabled && LocalDriverDestinationMaximumDistance_m >= LocalDriverDestinationMinimumDistance_m && LocalDriverDestinationMaximumDistance_m > 0;

		/// <summary>
		/// The byte counts 500 m steps, so 3 gives 1500 m.
		/// </summary>
		public int IgnoreCloserTestRingSize_m => _ignoreCloserTestRingSize500m * 500;

		public int LocalDriverDestinationMinimumDistance_m => _localDriverDestinationMinimumDistance100m*100;

		public int LocalDriverDestinationMaximumDistance_m => _localDriverDestinationMaximumDistance100m*100;

		/// <summary>
		/// This is the integer midpoint of the range; the defaults give (3000 + 100) / 2 = 1550 m.
		/// </summary>
		public int LocalDriverDestinationDefaultDistance_m => (LocalDriverDestinationMaximumDistance_m + LocalDriverDestinationMinimumDistance_m) / 2;

		public VehicleDriverDestinationSettings(ulong flags)
		{
			_settingFlags = new MoreFlags(flags);
		}

		public VehicleDriverDestinationSettings()
		{
			_settingFlags = new MoreFlags();
		}

		protected override void ModuleParse(byte[] bytes, ref int byteIndex, int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);

			ReadBigEndian(bytes, ref byteIndex, out _ignoreCloserTestRingSize500m);

			// The distances are read only when the flag just parsed is set; otherwise no bytes are
			// consumed for them.
			if (LocalDestinationEnabled)
			{
				ReadBigEndian(bytes, ref byteIndex, out _localDriverDestinationMinimumDistance100m);
				ReadBigEndian(bytes, ref byteIndex, out _localDriverDestinationMaximumDistance100m);
			}
		}
	}
}
