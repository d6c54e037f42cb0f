/*
 * Tells the Java interop runtime which managed types stand for the Java classes in eleven
 * org/altbeacon packages. RegisterPackages hands TypeManager two arrays paired by position:
 * package names and one lookup function per package. Each lookup function fills its package's
 * string table on first use, then passes that table and the requested Java name to Lookup. Lookup
 * asks TypeManager.LookupTypeMapping for a managed type name and loads it with Type.GetType. No
 * table is built until the runtime asks for a class from that package after RegisterPackages has
 * run.
 */
using System;

namespace Java.Interop
{
	internal class __TypeRegistrations
	{
		/// <summary>
		/// One cached table per package, each null until the first lookup in that package builds
		/// it; every entry is a Java class name and a managed type name joined by a colon.
		/// </summary>
		static string[]? package_org_altbeacon_beacon_mappings;
		static string[]? package_org_altbeacon_beacon_client_mappings;
		static string[]? package_org_altbeacon_beacon_distance_mappings;
		static string[]? package_org_altbeacon_beacon_logging_mappings;
		static string[]? package_org_altbeacon_beacon_powersave_mappings;
		static string[]? package_org_altbeacon_beacon_service_mappings;
		static string[]? package_org_altbeacon_beacon_service_scanner_mappings;
		static string[]? package_org_altbeacon_beacon_simulator_mappings;
		static string[]? package_org_altbeacon_beacon_startup_mappings;
		static string[]? package_org_altbeacon_beacon_utils_mappings;
		static string[]? package_org_altbeacon_bluetooth_mappings;

		/// <summary>
		/// Has to run before any class in these packages can be mapped to a managed type;
		/// registering does not build any table yet.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The two arrays are matched by index, so entry 10, org/altbeacon/bluetooth, pairs
			// with lookup_org_altbeacon_bluetooth_package; adding, removing or reordering a
			// package must be done in both arrays at the same position, or a package ends up
			// paired with another package's lookup function.
			TypeManager.RegisterPackages (
					packageNames: new [] {
					"org/altbeacon/beacon",
					"org/altbeacon/beacon/client",
					"org/altbeacon/beacon/distance",
					"org/altbeacon/beacon/logging",
					"org/altbeacon/beacon/powersave",
					"org/altbeacon/beacon/service",
					"org/altbeacon/beacon/service/scanner",
					"org/altbeacon/beacon/simulator",
					"org/altbeacon/beacon/startup",
					"org/altbeacon/beacon/utils",
					"org/altbeacon/bluetooth"
					},
					lookup: new [] {
					lookup_org_altbeacon_beacon_package,
					lookup_org_altbeacon_beacon_client_package,
					lookup_org_altbeacon_beacon_distance_package,
					lookup_org_altbeacon_beacon_logging_package,
					lookup_org_altbeacon_beacon_powersave_package,
					lookup_org_altbeacon_beacon_service_package,
					lookup_org_altbeacon_beacon_service_scanner_package,
					lookup_org_altbeacon_beacon_simulator_package,
					lookup_org_altbeacon_beacon_startup_package,
					lookup_org_altbeacon_beacon_utils_package,
					lookup_org_altbeacon_bluetooth_package
					});
		}

		/// <summary>
		/// Type.GetType receives a name known only at run time, which the trimming analyzer reports
		/// as IL2057; this attribute silences that warning for this method.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static Type? Lookup (string[]? mappings, string javaType)
		{
			// Both the table and the Java name come from one of the per-package lookup functions
			// below.
			var t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A null result is passed on as null, so the runtime gets no managed type for that
			// Java name.
			if (t == null)
			{
				return null;
			}

			// Type.GetType also returns null when the named type cannot be loaded, so callers get
			// null both for an unmapped class and for a mapped one whose managed type is absent.
			return Type.GetType (t);
		}

		#region Mappings for org/altbeacon/beacon
		/// <summary>
		/// Every lookup function below follows this pattern: build the table once, keep it in its
		/// static field, then hand it to Lookup with klass unchanged.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_package (string klass)
		{
			// With no lock, two threads can both find the field null and each build a table; the
			// tables hold the same entries, and later calls use whichever was stored last.
			if (package_org_altbeacon_beacon_mappings == null)
			{
				// Left of the colon is the Java name with slashes and $ before a nested class;
				// right is the managed name with dots and / before the nested type, so
				// AltBeacon$Builder maps to AltBeaconOrg.BoundBeacon.AltBeacon/Builder.
				package_org_altbeacon_beacon_mappings = new string[] {
					"org/altbeacon/beacon/AltBeacon:AltBeaconOrg.BoundBeacon.AltBeacon",
					"org/altbeacon/beacon/AltBeacon$Builder:AltBeaconOrg.BoundBeacon.AltBeacon/Builder",
					"org/altbeacon/beacon/AltBeaconParser:AltBeaconOrg.BoundBeacon.AltBeaconParser",
					"org/altbeacon/beacon/Beacon:AltBeaconOrg.BoundBeacon.Beacon",
					"org/altbeacon/beacon/Beacon$Builder:AltBeaconOrg.BoundBeacon.Beacon/Builder",
					"org/altbeacon/beacon/BeaconLocalBroadcastProcessor:AltBeaconOrg.BoundBeacon.BeaconLocalBroadcastProcessor",
					"org/altbeacon/beacon/BeaconManager:AltBeaconOrg.BoundBeacon.BeaconManager",
					"org/altbeacon/beacon/BeaconManager$ServiceNotDeclaredException:AltBeaconOrg.BoundBeacon.BeaconManager/ServiceNotDeclaredException",
					"org/altbeacon/beacon/BeaconParser:AltBeaconOrg.BoundBeacon.BeaconParser",
					"org/altbeacon/beacon/BeaconParser$BeaconLayoutException:AltBeaconOrg.BoundBeacon.BeaconParser/BeaconLayoutException",
					"org/altbeacon/beacon/BeaconTransmitter:AltBeaconOrg.BoundBeacon.BeaconTransmitter",
					"org/altbeacon/beacon/BleNotAvailableException:AltBeaconOrg.BoundBeacon.BleNotAvailableException",
					"org/altbeacon/beacon/BuildConfig:AltBeaconOrg.BoundBeacon.BuildConfig",
					"org/altbeacon/beacon/Identifier:AltBeaconOrg.BoundBeacon.Identifier",
					"org/altbeacon/beacon/IntentHandler:AltBeaconOrg.BoundBeacon.IntentHandler",
					"org/altbeacon/beacon/Region:AltBeaconOrg.BoundBeacon.Region",
				};
			}
			// Later calls skip the build above and reuse the cached table.
			return Lookup (package_org_altbeacon_beacon_mappings, klass);
		}
		#endregion

		#region Mappings for org/altbeacon/beacon/client
		/// <summary>
		/// Covers the two classes of org/altbeacon/beacon/client; a class missing from this table
		/// gets no managed type.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_client_package (string klass)
		{
			if (package_org_altbeacon_beacon_client_mappings == null)
			{
				package_org_altbeacon_beacon_client_mappings = new string[] {
					"org/altbeacon/beacon/client/DataProviderException:AltBeaconOrg.BoundBeacon.Client.DataProviderException",
					"org/altbeacon/beacon/client/NullBeaconDataFactory:AltBeaconOrg.BoundBeacon.Client.NullBeaconDataFactory",
				};
			}
			return Lookup (package_org_altbeacon_beacon_client_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/distance
		/// <summary>
		/// Same lazy pattern for the five distance classes; a new Java class in this package needs
		/// its own entry here before it can be mapped.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_distance_package (string klass)
		{
			if (package_org_altbeacon_beacon_distance_mappings == null)
			{
				package_org_altbeacon_beacon_distance_mappings = new string[] {
					"org/altbeacon/beacon/distance/AndroidModel:AltBeaconOrg.BoundBeacon.Distance.AndroidModel",
					"org/altbeacon/beacon/distance/CurveFittedDistanceCalculator:AltBeaconOrg.BoundBeacon.Distance.CurveFittedDistanceCalculator",
					"org/altbeacon/beacon/distance/DistanceConfigFetcher:AltBeaconOrg.BoundBeacon.Distance.DistanceConfigFetcher",
					"org/altbeacon/beacon/distance/ModelSpecificDistanceCalculator:AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceCalculator",
					"org/altbeacon/beacon/distance/ModelSpecificDistanceUpdater:AltBeaconOrg.BoundBeacon.Distance.ModelSpecificDistanceUpdater",
				};
			}
			return Lookup (package_org_altbeacon_beacon_distance_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/logging
		/// <summary>
		/// Logging package table with three entries, built on first use like the others.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_logging_package (string klass)
		{
			if (package_org_altbeacon_beacon_logging_mappings == null)
			{
				package_org_altbeacon_beacon_logging_mappings = new string[] {
					"org/altbeacon/beacon/logging/ApiTrackingLogger:AltBeaconOrg.BoundBeacon.Logging.ApiTrackingLogger",
					"org/altbeacon/beacon/logging/LogManager:AltBeaconOrg.BoundBeacon.Logging.LogManager",
					"org/altbeacon/beacon/logging/Loggers:AltBeaconOrg.BoundBeacon.Logging.Loggers",
				};
			}
			return Lookup (package_org_altbeacon_beacon_logging_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/powersave
		/// <summary>
		/// Powersave package table; BackgroundPowerSaverInternal has its own entry, separate from
		/// BackgroundPowerSaver.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_powersave_package (string klass)
		{
			if (package_org_altbeacon_beacon_powersave_mappings == null)
			{
				package_org_altbeacon_beacon_powersave_mappings = new string[] {
					"org/altbeacon/beacon/powersave/BackgroundPowerSaver:AltBeaconOrg.BoundBeacon.Powersave.BackgroundPowerSaver",
					"org/altbeacon/beacon/powersave/BackgroundPowerSaverInternal:AltBeaconOrg.BoundBeacon.Powersave.BackgroundPowerSaverInternal",
				};
			}
			return Lookup (package_org_altbeacon_beacon_powersave_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/service
		/// <summary>
		/// Largest table here, with twenty-two service classes.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_service_package (string klass)
		{
			if (package_org_altbeacon_beacon_service_mappings == null)
			{
				// A nested class such as BeaconService$BeaconBinder or Stats$Sample needs its own
				// entry; the outer class's entry does not cover it.
				package_org_altbeacon_beacon_service_mappings = new string[] {
					"org/altbeacon/beacon/service/ArmaRssiFilter:AltBeaconOrg.BoundBeacon.Service.ArmaRssiFilter",
					"org/altbeacon/beacon/service/BeaconService:AltBeaconOrg.BoundBeacon.Service.BeaconService",
					"org/altbeacon/beacon/service/BeaconService$BeaconBinder:AltBeaconOrg.BoundBeacon.Service.BeaconService/BeaconBinder",
					"org/altbeacon/beacon/service/Callback:AltBeaconOrg.BoundBeacon.Service.Callback",
					"org/altbeacon/beacon/service/DetectionTracker:AltBeaconOrg.BoundBeacon.Service.DetectionTracker",
					"org/altbeacon/beacon/service/ExtraDataBeaconTracker:AltBeaconOrg.BoundBeacon.Service.ExtraDataBeaconTracker",
					"org/altbeacon/beacon/service/IntentScanStrategyCoordinator:AltBeaconOrg.BoundBeacon.Service.IntentScanStrategyCoordinator",
					"org/altbeacon/beacon/service/IntentScanStrategyCoordinator$Companion:AltBeaconOrg.BoundBeacon.Service.IntentScanStrategyCoordinator/Companion",
					"org/altbeacon/beacon/service/MonitoringData:AltBeaconOrg.BoundBeacon.Service.MonitoringData",
					"org/altbeacon/beacon/service/MonitoringStatus:AltBeaconOrg.BoundBeacon.Service.MonitoringStatus",
					"org/altbeacon/beacon/service/RangeState:AltBeaconOrg.BoundBeacon.Service.RangeState",
					"org/altbeacon/beacon/service/RangedBeacon:AltBeaconOrg.BoundBeacon.Service.RangedBeacon",
					"org/altbeacon/beacon/service/RangingData:AltBeaconOrg.BoundBeacon.Service.RangingData",
					"org/altbeacon/beacon/service/RegionMonitoringState:AltBeaconOrg.BoundBeacon.Service.RegionMonitoringState",
					"org/altbeacon/beacon/service/RunningAverageRssiFilter:AltBeaconOrg.BoundBeacon.Service.RunningAverageRssiFilter",
					"org/altbeacon/beacon/service/ScanJob:AltBeaconOrg.BoundBeacon.Service.ScanJob",
					"org/altbeacon/beacon/service/ScanJobScheduler:AltBeaconOrg.BoundBeacon.Service.ScanJobScheduler",
					"org/altbeacon/beacon/service/ScanState:AltBeaconOrg.BoundBeacon.Service.ScanState",
					"org/altbeacon/beacon/service/SettingsData:AltBeaconOrg.BoundBeacon.Service.SettingsData",
					"org/altbeacon/beacon/service/StartRMData:AltBeaconOrg.BoundBeacon.Service.StartRMData",
					"org/altbeacon/beacon/service/Stats:AltBeaconOrg.BoundBeacon.Service.Stats",
					"org/altbeacon/beacon/service/Stats$Sample:AltBeaconOrg.BoundBeacon.Service.Stats/Sample",
				};
			}
			return Lookup (package_org_altbeacon_beacon_service_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/service/scanner
		/// <summary>
		/// The scanner package sits under service in the Java path but gets its own table, because
		/// org/altbeacon/beacon/service/scanner is registered as a separate package name.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_service_scanner_package (string klass)
		{
			if (package_org_altbeacon_beacon_service_scanner_mappings == null)
			{
				package_org_altbeacon_beacon_service_scanner_mappings = new string[] {
					"org/altbeacon/beacon/service/scanner/CycledLeScanner:AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScanner",
					"org/altbeacon/beacon/service/scanner/CycledLeScannerForJellyBeanMr2:AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForJellyBeanMr2",
					"org/altbeacon/beacon/service/scanner/CycledLeScannerForLollipop:AltBeaconOrg.BoundBeacon.Service.Scanner.CycledLeScannerForLollipop",
					"org/altbeacon/beacon/service/scanner/DistinctPacketDetector:AltBeaconOrg.BoundBeacon.Service.Scanner.DistinctPacketDetector",
					"org/altbeacon/beacon/service/scanner/ScanFilterUtils:AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils",
					"org/altbeacon/beacon/service/scanner/ScanFilterUtils$ScanFilterData:AltBeaconOrg.BoundBeacon.Service.Scanner.ScanFilterUtils/ScanFilterData",
				};
			}
			return Lookup (package_org_altbeacon_beacon_service_scanner_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/simulator
		/// <summary>
		/// Simulator package table with a single entry.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_simulator_package (string klass)
		{
			if (package_org_altbeacon_beacon_simulator_mappings == null)
			{
				package_org_altbeacon_beacon_simulator_mappings = new string[] {
					"org/altbeacon/beacon/simulator/StaticBeaconSimulator:AltBeaconOrg.BoundBeacon.Simulator.StaticBeaconSimulator",
				};
			}
			return Lookup (package_org_altbeacon_beacon_simulator_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/startup
		/// <summary>
		/// Startup package table with two entries, built on first use.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_startup_package (string klass)
		{
			if (package_org_altbeacon_beacon_startup_mappings == null)
			{
				package_org_altbeacon_beacon_startup_mappings = new string[] {
					"org/altbeacon/beacon/startup/RegionBootstrap:AltBeaconOrg.BoundBeacon.Startup.RegionBootstrap",
					"org/altbeacon/beacon/startup/StartupBroadcastReceiver:AltBeaconOrg.BoundBeacon.Startup.StartupBroadcastReceiver",
				};
			}
			return Lookup (package_org_altbeacon_beacon_startup_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/beacon/utils
		/// <summary>
		/// Utils package table with four entries, built on first use.
		/// </summary>
		static Type? lookup_org_altbeacon_beacon_utils_package (string klass)
		{
			if (package_org_altbeacon_beacon_utils_mappings == null)
			{
				package_org_altbeacon_beacon_utils_mappings = new string[] {
					"org/altbeacon/beacon/utils/DozeDetector:AltBeaconOrg.BoundBeacon.Utils.DozeDetector",
					"org/altbeacon/beacon/utils/EddystoneTelemetryAccessor:AltBeaconOrg.BoundBeacon.Utils.EddystoneTelemetryAccessor",
					"org/altbeacon/beacon/utils/ProcessUtils:AltBeaconOrg.BoundBeacon.Utils.ProcessUtils",
					"org/altbeacon/beacon/utils/UrlBeaconUrlCompressor:AltBeaconOrg.BoundBeacon.Utils.UrlBeaconUrlCompressor",
				};
			}
			return Lookup (package_org_altbeacon_beacon_utils_mappings, klass);
		}

		#endregion

		#region Mappings for org/altbeacon/bluetooth
		/// <summary>
		/// Bluetooth package table, which holds the entries for BleAdvertisement and Pdu.
		/// </summary>
		static Type? lookup_org_altbeacon_bluetooth_package (string klass)
		{
			if (package_org_altbeacon_bluetooth_mappings == null)
			{
				package_org_altbeacon_bluetooth_mappings = new string[] {
					"org/altbeacon/bluetooth/BleAdvertisement:AltBeaconOrg.Bluetooth.BleAdvertisement",
					"org/altbeacon/bluetooth/BluetoothCrashResolver:AltBeaconOrg.Bluetooth.BluetoothCrashResolver",
					"org/altbeacon/bluetooth/BluetoothMedic:AltBeaconOrg.Bluetooth.BluetoothMedic",
					"org/altbeacon/bluetooth/BluetoothTestJob:AltBeaconOrg.Bluetooth.BluetoothTestJob",
					"org/altbeacon/bluetooth/Pdu:AltBeaconOrg.Bluetooth.Pdu",
				};
			}
			// The entry for org/altbeacon/bluetooth/Pdu, for example, names
			// AltBeaconOrg.Bluetooth.Pdu as the type Lookup loads.
			return Lookup (package_org_altbeacon_bluetooth_mappings, klass);
		}

		#endregion
	}
}
