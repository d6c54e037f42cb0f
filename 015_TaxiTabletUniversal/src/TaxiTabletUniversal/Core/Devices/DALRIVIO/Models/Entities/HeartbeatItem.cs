namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// A heartbeat carries no data; the type names it.
/// </summary>
public class HeartbeatItem
{
}
