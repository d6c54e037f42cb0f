using System.Collections.Concurrent;

namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// The platform's store of the settings the app needs before it has started in full (at boot):
/// dispatch server, asset, map reference and the devices to connect at once.
/// </summary>
public interface IPrebootStore
{
    bool IsAutoStartDefined { get; }
    bool AutoRestart { get; set; }
    string DispatchServerUri { get; set; }
    ushort DispatchServerPort { get; set; }
    uint AssetId { get; set; }
    int VehicleId { get; set; }
    int MultLatLonX { get; set; }
    int MultLatLonY { get; set; }
    float RefLatLonX { get; set; }
    float RefLatLonY { get; set; }
    int StandardReportFrequency_seconds { get; set; }
    int AlarmRetryInterval_seconds { get; set; }
    int AlarmStatusReportInterval_seconds { get; set; }
    bool BypassSoftwareInstallPermission { get; set; }
    bool DisableBatteryOptimization { get; set; }
    ConcurrentBag<string> ExcludedPermissions { get; set; }
    ConcurrentBag<PreBootDeviceDetails> Devices { get; set; }
    string DeviceID { get; set; }
}
