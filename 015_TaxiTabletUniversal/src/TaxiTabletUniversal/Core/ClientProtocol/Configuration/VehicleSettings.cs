/*
 * Parses the vehicle settings block of a message into fixed sub-module objects. The byte
 * constructor walks a sequence of id/size/body records. It passes each body to the matching
 * sub-module's own Parse, or skips it when the id has no module here. The sub-modules are created
 * up front, so every property is usable even when the message leaves it out.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
	/// <summary>
	/// The vehicle settings module: one instance of each vehicle sub-module, never null. A
	/// sub-module the message does not carry answers its defaults.
	/// </summary>
	public class VehicleSettings : ByteConverter
	{
		/// <summary>
		/// Properties are get-only and created with the object; parsing fills these same instances
		/// rather than replacing them.
		/// </summary>
		public VehicleMeterSettings MeterSettings { get; } = new VehicleMeterSettings();
		public VehiclePlotSettings PlotSettings { get; } = new VehiclePlotSettings();
		public VehicleAudioSettings AudioSettings { get; } = new VehicleAudioSettings();
		public VehicleDriverLogonSettings DriverLogonSettings { get; } = new VehicleDriverLogonSettings();
		public VehicleJobSettings JobSettings { get; } = new VehicleJobSettings();
		public VehicleTrackingSettings TrackingSettings { get; } = new VehicleTrackingSettings();
		public VehicleStatisticsSettings StatisticsSettings { get; } = new VehicleStatisticsSettings();
		public VehicleDriverDestinationSettings DriverDestinationSettings { get; } = new VehicleDriverDestinationSettings();
		public VehicleDispatchSettings DispatchSettings { get; } = new VehicleDispatchSettings();
		public VehicleCoverJobSettings CoverJobSettings { get; } = new VehicleCoverJobSettings();
		public VehicleMaintenanceSettings MaintenanceSettings { get; } = new VehicleMaintenanceSettings();
		public VehicleAlarmSettings AlarmSettings { get; } = new VehicleAlarmSettings();
		public VehicleCommunicationsSettings CommunicationsSettings { get; } = new VehicleCommunicationsSettings();
		public VehicleNavigationSettings NavigationSettings { get; } = new VehicleNavigationSettings();

		/// <summary>
		/// Every sub-module keeps its own defaults.
		/// </summary>
		public VehicleSettings() { }

		/// <summary>
		/// Reads the sub-modules one after another, each as a one-byte id (VehicleSettingsModuleId),
		/// a big-endian 16-bit size and that many bytes, handed to its module's Parse. An unknown
		/// id is skipped by its size.
		/// </summary>
		public VehicleSettings(byte[] bytes)
		{
			int byteIndex = 0;
			// A record header needs 3 bytes (id and size). One or two trailing bytes are ignored,
			// and an empty array leaves all defaults.
			while (byteIndex + 3 <= bytes.Length)
			{
				var moduleId = (VehicleSettingsModuleId)bytes[byteIndex++];
				// For the header bytes 0x03 0x00 0x05, this reads id 3 and size 5 (0x0005),
				// leaving byteIndex on the first body byte.
				ReadBigEndian(bytes, ref byteIndex, out ushort moduleSize);
				var module = GetModule(moduleId);
				if (module == null)
				{
					// Unknown ids are skipped by their size, so newer modules do not break older
					// readers.
					byteIndex += moduleSize;
					continue;
				}
				// byteIndex is passed by ref, and the loop carries on from wherever Parse leaves
				// it, so Parse must move past all moduleSize bytes. If an id appears twice, the
				// same instance's Parse runs again.
				module.Parse(bytes, ref byteIndex, moduleSize);
			}
		}

		/// <summary>
		/// Maps each known id to its already-created instance; any other id gives null, which the
		/// caller treats as skip.
		/// </summary>
		private BaseVehicleSetting GetModule(VehicleSettingsModuleId moduleId)
		{
			switch (moduleId)
			{
				case VehicleSettingsModuleId.Meter: return MeterSettings;
				case VehicleSettingsModuleId.Plot: return PlotSettings;
				case VehicleSettingsModuleId.Audio: return AudioSettings;
				case VehicleSettingsModuleId.DriverLogon: return DriverLogonSettings;
				case VehicleSettingsModuleId.Job: return JobSettings;
				case VehicleSettingsModuleId.Tracking: return TrackingSettings;
				case VehicleSettingsModuleId.Statistics: return StatisticsSettings;
				case VehicleSettingsModuleId.DriverDestination: return DriverDestinationSettings;
				case VehicleSettingsModuleId.Dispatch: return DispatchSettings;
				case VehicleSettingsModuleId.CoverJob: return CoverJobSettings;
				case VehicleSettingsModuleId.Maintenance: return MaintenanceSettings;
				case VehicleSettingsModuleId.Alarm: return AlarmSettings;
				case VehicleSettingsModuleId.Communications: return CommunicationsSettings;
				case VehicleSettingsModuleId.Navigation: return NavigationSettings;
				default: return null;
			}
		}
	}
}
