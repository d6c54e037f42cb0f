/*
 * Represents the built-in GPS as a device whose connection state follows the shared location's GPS
 * validity.
 */
using TaxiTabletUniversal.Plugins;

namespace TaxiTabletUniversal.Core.Devices;

public class InternalGps : Device
{
    public override DeviceRole DeviceRoles => DeviceRole.Gps;
    public override string DeviceName => "GPS";
    public override bool IsConnected => AppState.Location.IsGpsValid;
    /// <summary>
    /// Always the inverse of IsConnected.
    /// </summary>
    public override bool IsDisconnected => !AppState.Location.IsGpsValid;
}
