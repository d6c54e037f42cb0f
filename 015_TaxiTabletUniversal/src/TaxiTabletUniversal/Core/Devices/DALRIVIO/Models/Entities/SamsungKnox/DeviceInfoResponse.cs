namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.SamsungKnox;

/// <summary>
/// Device-info reply; the managed-device details are in ResultValue, null when the body has none.
/// </summary>
public class DeviceInfoResponse
{
    public DeviceInfoKnox? ResultValue { get; init; }
}
